/*
 * Position choice of None, Begin, End, Both or BothSep, numbered 0 to 4.
 */
using System.Timers;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public enum Loaction
    {
        None,
        Begin,
        End,
        Both,
        BothSep
    }
}
