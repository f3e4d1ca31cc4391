/*
 * Casting condition and prismatic or pyramidal form options for foundation blocks.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum FoundationBlockCastCondition
    {
        Prefabricated,

        InSitu
    }

    public enum FoundationBlockType
    {
        Prismatic,
        Pyramidal
    }
}
