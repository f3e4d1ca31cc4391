/*
 * Describes a surface load not attached to a member, keeping its shape and magnitude in a shared
 * load definition over SenCoordinate points. The constructor gives every new instance a uniform
 * load definition, and the distribution value is read from that definition. CreationType reports
 * AutoCreation.Slab2D.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Shared.Models.Enums;
using ModelExchanger.Shared.Models.Loads;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads;

[SenClass("3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8")]
[DependsOn(typeof(SenStructuralLoadCase))]
public class SenStructuralSurfaceActionFree : SenStructuralActionFreeBase
{
    public SenStructuralSurfaceActionFree()
	 {
        // Default definition: a uniform load of 1 N/m², so LoadDefinition is not null on a new
        // instance.
        LoadDefinition = new StructuralSurfaceActionFreeLoadSharedUniform<SenCoordinate>(
            new Pressure(1, PressureUnit.NewtonPerSquareMeter));
    }
    /// <summary>
    /// Read-only and computed: if LoadDefinition is set to null, this returns the enum's default
    /// value instead of throwing.
    /// </summary>
    [SenProperty("77B38320-D8EF-444A-B97D-64EE94ACCD39")]
    public SurfaceDistribution Distribution => LoadDefinition?.Distribution ?? default;
    public StructuralSurfaceActionFreeLoadShared<SenCoordinate> LoadDefinition { get; set; }

    /// <summary>
    /// Overrides the base method and always returns Slab2D.
    /// </summary>
    public override AutoCreation CreationType()
	 {
		  return AutoCreation.Slab2D;
	 }
}
