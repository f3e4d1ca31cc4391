/*
 * Moves an UnsupportedPropertyModelJson between a stream and JSON text with Newtonsoft.Json.
 * Reading parses the whole stream as one document, and writing puts the serialized object into the
 * stream in one piece.
 */
using System.IO;
using CSInfrastructure.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Property;
using Newtonsoft.Json;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
    public sealed class SenPropertyJsonService : ISenPropertyJsonService
    {
        /// <inheritdoc />
        public UnsupportedPropertyModelJson Read(Stream stream)
        {
            Guard.IsReadable(stream, nameof(stream));

            var reader = new StreamReader(stream);
            // Rewinds after the reader is created but before reading, so the whole stream is
            // parsed whatever its current position; this requires a seekable stream.
            stream.Seek(0, SeekOrigin.Begin);
            var json = reader.ReadToEnd();
            return JsonConvert.DeserializeObject<UnsupportedPropertyModelJson>(json);
        }

        /// <inheritdoc />
        public void Write(Stream stream, UnsupportedPropertyModelJson data)
        {
            Guard.IsWritable(stream, nameof(stream));
            Guard.IsNotNull(data, nameof(data));

            var writer = new StreamWriter((stream));
            var json = JsonConvert.SerializeObject(data);
            writer.Write(json);
            // Flush pushes the text into the stream. The writer is not disposed, so the stream
            // stays open for the caller.
            writer.Flush();
        }
    }
}
