/*
 * Wraps a LoadPanel as element details so the element collection can carry it in its XML.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class LoadPanelDetails : ElementDetails
    {
        public LoadPanel loadpanel { get; set; }
    }
}
