/*
 * Foundation block geometry with material, type and cast condition. The parameterless constructor
 * leaves every value at its default. The id and name constructor picks Prismatic and Prefabricated
 * and zeroes H2, H3, A1 and A2, leaving A, B, H1 and Material for the caller to set.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
    public class FoundationBlock : ProjectObjectBase
    {
        public double A { get; set; }

        public double B { get; set; }

        public double H1 { get; set; }

        public double H2 { get; set; }

        public double H3 { get; set; }

        public double A1 { get; set; }

        public double A2 { get; set; }

        public Material Material { get; set; }

        public Enums.FoundationBlockType Type { get; set; }

        public Enums.FoundationBlockCastCondition CastCondition { get; set; }

        public FoundationBlock()
        {
        }

        public FoundationBlock(int id, string name)
        {
            Id = id;
            Name = name;
            Type = Enums.FoundationBlockType.Prismatic;
            CastCondition = Enums.FoundationBlockCastCondition.Prefabricated;
            H2 = 0;
            H3 = 0;
            A1 = 0;
            A2 = 0;
        }
    }
}
