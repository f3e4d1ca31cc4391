/*
 * A point that extends IHasName with settable X, Y and Z coordinates.
 */
using CSInfrastructure;

namespace DataModelDataAccess.Subtypes
{
  public interface ISenPoint : IHasName
  {
    double X { get; set; }

    double Y { get; set; }

    double Z { get; set; }
  }
}
