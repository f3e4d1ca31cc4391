/*
 * Two analysis variants: Standard, or one that keeps axial force only.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum FEMType
    {
        Standard,
       AxialForceOnly
    }
}
