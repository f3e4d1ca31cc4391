/*
 * A polyline held as a list of integers; ToString joins them with '|', so 4, 7 and 2 give "4|7|2",
 * and an empty list gives an empty string.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class SenSolid3DPolyline
    {
        public IList<int> Edges { get; set; } = new List<int>();

        public override string ToString()
        {
            var ret = "";
            foreach (var edge in Edges)
            {
                ret += edge.ToString();
                ret += "|";
            }
            if (ret.Length > 0)
            {
                ret = ret.Remove(ret.Length - 1);
            }
            return ret;
        }
    }
}
