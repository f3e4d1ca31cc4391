/*
 * Carries the result of one color lookup: the object, its raw dependency value, the integer key
 * derived from it, and whether the lookup succeeded.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    public class SenElementColorData
    {
        public int Key { get; set; }

        public double Value { get; set; }

        public ISenObject Element { get; set; }

        public bool IsValid { get; set; }
    }
}
