/*
 * Declares what every EMD file shares: it loads from a stream and saves to a stream.
 */
using System.IO;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_BaseEmdFile
	{
		void Load(Stream stream);
		void Save(Stream stream);
	}
}
