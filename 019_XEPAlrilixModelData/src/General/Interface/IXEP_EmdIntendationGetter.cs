/*
 * Declares a source of indentation strings with a settable indentation level.
 */
namespace XEP_AlrilixModelData.General.Interface
{
	public interface IXEP_EmdIntendationGetter
	{
		string GetIntendation();

		int IntendationLevel { get; set; }
	}
}
