/*
 * Declares an element checker that receives a file name, element names and essential attribute
 * names, and checks an EMD element.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;


namespace XEP_AlrilixModelData.EmdElemCheckers.Interface
{
	public interface IXEP_ElemChecker
	{
		void AddAttNameEssential(params string[] attNames);

		string FileName { set; }
		string Name { set; }
		List<string> Names { set; }
		
		void CheckElem(IXEP_EmdElement elem);
	}
}
