/*
 * Describes a point force that is not attached to a member: X, Y and Z coordinates and a
 * magnitude, each mapped through a SenProperty GUID.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("e03984fc-b420-4c03-8d2f-72ea2fab147d")]
	 [DependsOn(typeof(SenStructuralLoadCase))]
	 public class SenStructuralPointActionFree : SenStructuralActionBaseNoCurve
	 {
		  [SenProperty("C1DD759A-4291-481b-B819-92E3AA9E04B7")]
		  public double X { get; set; }
		  [SenProperty("A84A15AC-FEC2-4c27-84B4-CFA676615934")]
		  public double Y { get; set; }
		  [SenProperty("07B9CEDF-76BA-49f1-BEA4-66595982516A")]
		  public double Z { get; set; }
		  /// <summary>
		  /// Uses the same property GUID as Value on the other action classes in this namespace.
		  /// </summary>
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }

		  /// <summary>
		  /// The three direction components carry no SenProperty attribute, unlike the position and
		  /// value.
		  /// </summary>
		  public double DirectionVectorX { get; set; }
		  public double DirectionVectorY { get; set; }
		  public double DirectionVectorZ { get; set; }
	 }
}
