/*
 * Lists the two cover type choices, auto and user.
 */
namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public enum XEP_eTypeOfCover
	{
		eAuto,
		eUser
	}
}
