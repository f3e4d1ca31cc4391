/*
 * Maps an entity type name to a localized display name. The name is lower-cased and looked up in a
 * fixed table of resource strings. Names that are not in the table are converted to sentence case
 * instead, so any input string still produces a label.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.Utilities;

namespace Ralnelix.Tek.Utilities
{
    public static class EntityNameToDisplayNameConverter
    {
        /// <summary>
        /// Keys must be lower case to match the lookup. "plate" and "contourplate" deliberately
        /// share the same label.
        /// </summary>
        private static Dictionary<string, string> DisplayNames = new Dictionary<string, string>
        {
            {
                "beam", Tek.Resources.Resources.Beam
            },
            {
                "polybeam", Tek.Resources.Resources.PolylineBeam
            },
            {
                "column", Tek.Resources.Resources.Column
            },
            {
                "plate", Tek.Resources.Resources.Plate
            },
            {
                "contourplate", Tek.Resources.Resources.Plate
            },
            {
                "panel", Tek.Resources.Resources.Panel
            },
            {
                "node", Tek.Resources.Resources.Node
            },
            {
                "nodalsupport", Tek.Resources.Resources.NodalSupport
            },
            {
                "wall", Tek.Resources.Resources.Wall
            },
            {
                "rigidarm", Tek.Resources.Resources.RigidArm
            },
            {
                "memberhinge", Tek.Resources.Resources.MemberHinge
            },
            {
                "member2dlinehinge", Tek.Resources.Resources.Member2dLineHinge
            },
            {
                "rebarmesh", Tek.Resources.Resources.Reinforcement2D
            },
             {
                "singlerebar",Tek.Resources.Resources.FreeBar
            }
        };

        public static string GetDisplayNameForEntity(this string entityName)
        {
            // Matching ignores case, so "Beam" and "BEAM" both find the "beam" entry. A null
            // entityName throws here, at the ToLowerInvariant call. Note that the fallback
            // sentence-cases the original string, not its lower-cased form.
            if (!DisplayNames.ContainsKey(entityName.ToLowerInvariant()))
                return entityName.ToSentenceCase();
            return DisplayNames[entityName.ToLowerInvariant()];
        }
    }




}
