/*
 * Ways to orient an LCS, with fixed values 0 to 5.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum LCS
    {
        Standard = 0,
        Y_ByVector =1,
        Z_ByVector =2,
        Y_ByPoint =3,
        Z_ByPoint =4,
        Z_FromUCS =5
    }
}
