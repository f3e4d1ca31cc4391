/*
 * Exposes a settable sequence of coordinate curves, plus queries for whether auto-creation applies
 * and which AutoCreation kind.
 */
using System.Collections.Generic;

namespace DataModelDataAccess.Subtypes
{
  public interface IHasCoordinateCurves
  {
    IEnumerable<SenCoordinateCurve> Curves { get; set; }
    bool IsAutoCreation();
    AutoCreation CreationType();
  }
}
