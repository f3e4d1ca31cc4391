/*
 * Declares a named attribute with a string value that saves to a text writer and reads its value
 * as a double, an int or a bool.
 */
using System.IO;


namespace XEP_AlrilixModelData.General.Interface
{
	public interface IXEP_EmdAttribute
	{
		void Save(TextWriter fileWriter);

		string Name { get; set; }
		string Value { get; set; }

		double GetDoubleValue();
		int GetIntValue();
		bool GetBoolValue();
	}	
}
