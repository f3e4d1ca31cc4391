/*
 * Declares an internal reader that reads EMD lines from a stream reader into a root line.
 */
using System.IO;


namespace XEP_AlrilixModelData.General.Interface
{
	interface IXEP_EmdFileReader
	{
		IXEP_EmdLine Root { get; }

		void Read(StreamReader reader);
	}		
}
