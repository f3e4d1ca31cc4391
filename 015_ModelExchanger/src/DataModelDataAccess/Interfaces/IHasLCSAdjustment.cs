/*
 * Exposes an LCS type of value type T, such as an enum, plus an LCS rotation and X, Y and Z vector
 * parts.
 */
using System;

namespace DataModelDataAccess.Interfaces
{
  public interface IHasLCSAdjustment<T> where T : struct, IConvertible
  {
    T LCSType { get; set; }
    double LCSRotation { get; set; }
    double LCSVectX { get; set; }
    double LCSVectY { get; set; }
    double LCSVectZ { get; set; }

  }
}
