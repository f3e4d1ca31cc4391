/*
 * Describes rotation per axis as a ConstraintType plus a stiffness for X, Y and Z;
 * SenStructuralCurveConnection satisfies it through SenStructuralLineConnectionBase properties.
 */
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  public interface IHasSenRotation
  {
    ConstraintType RotationXType { get; set; }

    double RotationXStiffness { get; set; }

    ConstraintType RotationYType { get; set; }

    double RotationYStiffness { get; set; }

    ConstraintType RotationZType { get; set; }

    double RotationZStiffness { get; set; }

  }
}
