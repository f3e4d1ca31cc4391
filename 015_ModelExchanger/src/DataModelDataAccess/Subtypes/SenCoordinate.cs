using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;
using CSInfrastructure;
using Newtonsoft.Json;
using UnitsNet.Units;

namespace DataModelDataAccess.Subtypes {
/// <summary>
/// Coordinate class for the <see cref="SenModel"/> in meter
/// </summary>
public class SenCoordinate : ISenPoint, IHasName, ModelExchanger.Shared.Models.Interfaces.ICoordinate
{ ///<inheritdoc cref="IHasName.Name"/>
    public string Name { get; set; }
    #region Properties

    /// <summary>
    /// Stored as UnitsNet Length in meters, so the double setters and getters always work in
    /// meters.
    /// </summary>
    private Length coordianteX;

    /// <summary>
    /// gets or sets the x value of the <see cref="SenCoordinate"/>
    /// </summary>
    public double X
    {
        get => coordianteX.Meters;
        set => coordianteX = new Length(value,LengthUnit.Meter);
    }

    private Length coordianteY;

    /// <summary>
    /// gets or sets the y value of the <see cref="SenCoordinate"/>
    /// </summary>
    public double Y
    {
        get => coordianteY.Meters;
        set => coordianteY = new Length(value,LengthUnit.Meter);
    }

    private Length coordianteZ;
    /// <summary>
    /// gets or sets the z value of the <see cref="SenCoordinate"/>
    /// </summary>
    public double Z
    {
        get => coordianteZ.Meters;
        set => coordianteZ = new Length(value,LengthUnit.Meter);
    }
    #endregion Properties

    /// <summary>
    /// Explicit interface members expose the Length values, so callers of ICoordinate can read them
    /// in any unit.
    /// </summary>
    Length ICoordinate.X => coordianteX;
    Length ICoordinate.Y => coordianteY;
    Length ICoordinate.Z => coordianteZ;
}
}
