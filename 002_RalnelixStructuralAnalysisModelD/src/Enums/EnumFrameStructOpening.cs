/*
 * Describes member openings: full or partial depth, Y or Z orientation, and shape, with -1 for
 * unknown.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum MemberOpeningDepth
    {
         Full=0,
        Partial = 1,
    }

    public enum MemberOrientaion
    {
        Y,
        Z,
    }

    public enum MemberOpeningShape
    {
         UnKnown = -1,
         Rectangular=0,
         Circular=1,
         CrossSection=2
    }
}
