/*
 * Selects Prismatic, Param_Haunch or Two_Css, numbered from 0 in that order.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum TypeOfCss
    {
        Prismatic,
        Param_Haunch,
        Two_Css
    }

}
