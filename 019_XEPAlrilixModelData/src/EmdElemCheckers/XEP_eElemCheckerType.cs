/*
 * Lists the two element checker kinds, base and exact-attribute.
 */
namespace XEP_AlrilixModelData.EmdElemCheckers
{
	public enum XEP_eElemCheckerType
	{
		eBaseChecker,
		eExactAttChecker
	}
}
