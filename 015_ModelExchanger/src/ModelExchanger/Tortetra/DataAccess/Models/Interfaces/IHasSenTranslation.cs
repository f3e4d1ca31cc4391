/*
 * Describes translation per axis as a ConstraintType plus a stiffness for X, Y and Z;
 * SenStructuralCurveConnection satisfies it through SenStructuralLineConnectionBase properties.
 */
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  public interface IHasSenTranslation
  {
    ConstraintType TranslationXType { get; set; }

    double TranslationXStiffness { get; set; }

    ConstraintType TranslationYType { get; set; }

    double TranslationYStiffness { get; set; }

    ConstraintType TranslationZType { get; set; }

    double TranslationZStiffness { get; set; }

  }
}
