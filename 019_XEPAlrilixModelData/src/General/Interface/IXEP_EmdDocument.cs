/*
 * Declares an EMD document that loads from a stream, saves to a stream and exposes a root element.
 */
using System.IO;


namespace XEP_AlrilixModelData.General.Interface
{
	public interface IXEP_EmdDocument
	{
		void Load(Stream stream);
		void Save(Stream stream);

		IXEP_EmdElement Root { get; }
	}
}
