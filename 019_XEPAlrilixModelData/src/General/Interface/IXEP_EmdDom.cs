/*
 * Declares an internal DOM built from a list of EMD lines that exposes its root line.
 */
using System.Collections.Generic;


namespace XEP_AlrilixModelData.General.Interface
{
	interface IXEP_EmdDom
	{
		IXEP_EmdLine Root { get; }

		void CreateDom(List<IXEP_EmdLine> linesEmd);
	}
}
