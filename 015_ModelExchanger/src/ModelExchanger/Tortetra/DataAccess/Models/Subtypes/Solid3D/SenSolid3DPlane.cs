/*
 * A plane made of a list of polylines, joined into one text for display.
 */
using System.Collections.Generic;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class SenSolid3DPlane
    {
        public IList<SenSolid3DPolyline> Polylines { get; set; } = new List<SenSolid3DPolyline>();
        public override string ToString()
        {
            var ret = "";
            foreach (var polyline in Polylines)
            {
                ret += polyline.ToString();
                ret += "|";
            }
            // Drops the trailing separator, so polylines "0|1" and "2|3" give "0|1|2|3".
            if (ret.Length > 0)
            {
                ret = ret.Remove(ret.Length - 1);
            }
            return ret;
        }
    }
}
