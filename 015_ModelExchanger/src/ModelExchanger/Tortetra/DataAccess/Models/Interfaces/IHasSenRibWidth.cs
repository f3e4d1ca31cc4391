using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Model holds the rib width settings.
  /// </summary>
  public interface IHasSenRibWidth : IHasRibWidthGeneral<double>,
      IHasRibWidthLengthGeneral<double>
  {
    /// <summary>
    /// Gets or sets the effective width.
    /// </summary>
    /// <value>The effective width.</value>
    RibWidth EffectiveWidth { get; set; }

    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>The position.</value>
    RibShape Position { get; set; }
    /// <summary>
    /// Gets or sets the width for forces.
    /// </summary>
    /// <value>The width for forces.</value>
    double WidthForForces { get; set; }

    /// <summary>
    /// Gets or sets the width for check.
    /// </summary>
    /// <value>The width for check.</value>
    double WidthForCheck { get; set; }

    /// <summary>
    /// Gets or sets the width for forces length.
    /// </summary>
    /// <value>The width for forces length.</value>
    double WidthForForcesLength { get; set; }

    /// <summary>
    /// Gets or sets the width for check length.
    /// </summary>
    /// <value>The width for check length.</value>
    double WidthForCheckLength { get; set; }
  }
}
