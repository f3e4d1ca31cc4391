using System.Collections.Generic;

namespace DataModelDataAccess.Subtypes
{
  /// <summary>
  /// Interface IHasCurvesAutoCreation
  /// </summary>
  public interface IHasCurvesAutoCreation
  {
    /// <summary>
    /// Defines the method used to create the curves:
    /// 0 - based on existing curves
    /// 1 - based on existing loop
    /// 2 - based on coordinates
    /// </summary>
    /// <returns>AutoCreation.</returns>
    AutoCreation CreationType();

    /// <summary>
    /// Determines whether [is automatic creation].
    /// </summary>
    /// <returns><c>true</c> if [is automatic creation]; otherwise, <c>false</c>.</returns>
    bool IsAutoCreation();

    /// <summary>
    /// Gets the curves.
    /// </summary>
    /// <returns>IEnumerable&lt;Curve&gt;.</returns>
    IEnumerable<Curve> GetCurves();

    /// <summary>
    /// Sets the curves.
    /// </summary>
    /// <param name="curves">The curves.</param>
    void SetCurves(IEnumerable<Curve> curves);
  }
}
