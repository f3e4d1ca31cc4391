/*
 * Two-valued enum that selects either LCS or Alpha as the rotation form.
 */
namespace Ralnelix.Structural.DataExchange.Enums
{
    public enum Rotation
    {
        LCS,
        Alpha
    }
}
