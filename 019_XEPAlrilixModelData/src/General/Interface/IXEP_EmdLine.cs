/*
 * Declares an internal parsed EMD line with its line index, indentation level and child lines. It
 * can create a fake root, reverse its lines and become an EMD element.
 */
using System.Collections.Generic;


namespace XEP_AlrilixModelData.General.Interface
{
	internal interface IXEP_EmdLine
	{
		void CreateFakeRoot();

		void Parse(string line, int lineIndex);

		IXEP_EmdElement CreateEmdElement();

		void ReverseLines();

		List<IXEP_EmdLine> Lines { get; }

		int LineIndex { get; }
		int IntendationLevel { get; }
	}	
}
