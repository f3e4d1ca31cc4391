/*
 * Bit flags that align a 2D member at its centre, top or bottom; None is 0.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.Helper;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    [Flags]
    public enum Member2dAlignment
    {
        None =0,
        Centre = 1,
        Top =2,
        Bottom =4
    }
}
