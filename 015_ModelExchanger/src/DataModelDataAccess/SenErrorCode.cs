/*
 * Enumerates error kinds; UnknownCurve is first and so is the default zero value.
 */
namespace DataModelDataAccess
{
  public enum SenErrorCode
  {
    UnknownCurve,
    UnknownEnum,
    NotImplemented,
    LockFailed,
    NullPointer,
    AlgorithmFailed
  }
}
