/*
 * Answers position queries over a list of stirrup records, each with a position DX and a spacing
 * Dss. FindNearestStirrup picks the stirrup closest to a section position. IsUniformSpacing
 * compares a test stirrup's spacing with that of its nearest neighbour on each side. Both searches
 * store what they find in Nearest, NearestLeft and NearestRight, so those properties reflect only
 * the last call that set them. Stirrups must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_CommonLibrary.Exceptions;
using XEP_CommonLibrary.Math;
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.Helpers
{
    public class XEP_StirrupsSpacingTool
    {
        public IList<IXEP_EmdStirrupData> Stirrups { get; set; }

        public IXEP_EmdStirrupData NearestLeft { get; private set; }
        public IXEP_EmdStirrupData NearestRight { get; private set; }
        public IXEP_EmdStirrupData Nearest { get; private set; }

        /// <summary>
        /// An empty list gives true. Otherwise sides with no neighbour are ignored, and the result
        /// is true when every found neighbour's Dss is within 1e-06 of the test's. Example:
        /// stirrups at DX 0, 0.2 and 0.4, all with Dss 0.2, tested at 0.2 with Dss 0.2, gives true.
        /// </summary>
        public bool IsUniformSpacing(IXEP_EmdStirrupData testStirrup)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>("testStirrup is null", testStirrup);

            if (!Stirrups.Any())
                return true;

            var neighbours = FindLeftRightStirrup(testStirrup.DX);
            var isUniformSpacing = neighbours.Where(s => s != null).All(s => XEP_MathUtils.CompareDouble(s.Dss, testStirrup.Dss, 1e-06));

            return isUniformSpacing;
        }

        /// <summary>
        /// This is a linear scan. On equal distances the first stirrup in list order wins, because
        /// CheckMinDistance replaces only on a strictly smaller distance. An empty or null list
        /// returns null and leaves Nearest unchanged.
        /// </summary>
        public IXEP_EmdStirrupData FindNearestStirrup(double sectionPos)
        {
            if (Stirrups == null || Stirrups.Count == 0)
                return null;

            double minDistance = double.MaxValue;

            IXEP_EmdStirrupData nearestStir = null;

            foreach (var act in Stirrups)
            {
                var actDistance = System.Math.Abs(sectionPos - act.DX);

                CheckMinDistance(actDistance, ref minDistance, act, ref nearestStir);
            }

            Nearest = nearestStir;

            return Nearest;
        }

        private void CheckMinDistance(double actDistance, ref double minDistance, IXEP_EmdStirrupData actStir, ref IXEP_EmdStirrupData nearestStir)
        {
            if (!(actDistance < minDistance))
                return;

            minDistance = actDistance;
            nearestStir = actStir;
        }

        private IXEP_EmdStirrupData[] FindLeftRightStirrup(double sectionPos)
        {
            if (Stirrups == null || Stirrups.Count == 0)
                return null;

            double minDistanceLeft = double.MaxValue;
            double minDistanceRight = double.MaxValue;

            IXEP_EmdStirrupData nearestStirLeft = null;
            IXEP_EmdStirrupData nearestStirRight = null;
            
            foreach (var act in Stirrups)
            {
                var actDistance = System.Math.Abs(sectionPos - act.DX);

                // A stirrup at the query position itself (within 1e-06) counts as neither left nor
                // right neighbour.
                if (XEP_MathUtils.CompareDouble(actDistance, 0, 1e-06))
                    continue;

                // Only positions strictly greater than sectionPos go right; every remaining
                // stirrup goes left.
                if (act.DX - sectionPos > 0)
                {
                    CheckMinDistance(actDistance, ref minDistanceRight, act, ref nearestStirRight);
                    continue;
                }

                CheckMinDistance(actDistance, ref minDistanceLeft, act, ref nearestStirLeft);
            }

            NearestLeft = nearestStirLeft;
            NearestRight = nearestStirRight;

            return new IXEP_EmdStirrupData[] { NearestLeft, NearestRight };
        }
    }
}
