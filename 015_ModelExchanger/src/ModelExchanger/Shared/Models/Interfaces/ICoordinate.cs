using UnitsNet;

namespace ModelExchanger.Shared.Models.Interfaces
{
    /// <summary>
    /// A point given by three lengths, so a reader can take the coordinates in any unit.
    /// </summary>
    public interface ICoordinate
    {
        Length X { get; }

        Length Y { get; }

        Length Z { get; }
    }
}
