/*
 * Connects a model with a JSON file or stream of unsupported property values. Writing collects the
 * values from the model through ISenPropertyService and serializes them with
 * ISenPropertyJsonService. Reading deserializes the stream and applies the result to the model.
 * The path overloads only open the file and delegate to the stream overloads. Method names are
 * seen from the file's side, so WriteNotSupportedJson calls the property service's
 * ReadNotSupportedJson, and the reverse.
 */
using System.IO;
using CSInfrastructure.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Shared.Models;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
    public class SenUnSupportedAttributesService : ISenUnSupportedAttributesService
    {
        private readonly ISenPropertyService senPropertyService;
        private readonly ISenPropertyJsonService senPropertyJsonService;

        public SenUnSupportedAttributesService(ISenPropertyService senPropertyService, ISenPropertyJsonService senPropertyJsonService)
        {
            this.senPropertyJsonService = Guard.IsNotNull(senPropertyJsonService, nameof(senPropertyJsonService));
            this.senPropertyService = Guard.IsNotNull(senPropertyService, nameof(senPropertyService));
        }
        
        /// <inheritdoc />
        public void ReadNotSupportedJson(string fileFullPath, DataModelDataAccess.SenModel model)
        {
            var infoFile = new FileInfo(Guard.IsExistingFile(fileFullPath, nameof(fileFullPath)));
            // The file is opened exclusively and is closed once the stream overload returns.
            using (var stream = infoFile.Open(FileMode.Open, FileAccess.Read, FileShare.None))
            {
                ReadNotSupportedJson(stream, model);
            }
        }
        /// <inheritdoc />
        public void ReadNotSupportedJson(Stream stream, DataModelDataAccess.SenModel model)
        {
            Guard.IsNotNull(stream, nameof(stream));
            Guard.IsNotNull(model, nameof(model));

            var data = senPropertyJsonService.Read(stream);
            // When deserialization gives null, nothing is applied to the model.
            if (data == null)
                return;

            senPropertyService.WriteNotSupportedJson(model, data);
        }

        /// <inheritdoc />
        public void WriteNotSupportedJson(string fileFullPath, DataModelDataAccess.SenModel model)
        {
            Guard.IsNotNullOrWhiteSpace(fileFullPath, nameof(fileFullPath));

            var infoFile= new FileInfo(fileFullPath);
            // Missing folders are created first; FileMode.Create then replaces any existing file.
            if (!Directory.Exists(infoFile.DirectoryName))
                Directory.CreateDirectory(infoFile.DirectoryName);

            using (var stream = infoFile.Open(FileMode.Create, FileAccess.Write, FileShare.None))
            {
                WriteNotSupportedJson(stream, model);
            }
        }
        /// <inheritdoc />
        public void WriteNotSupportedJson(Stream stream, DataModelDataAccess.SenModel model)
        {
            Guard.IsNotNull(stream, nameof(stream));
            Guard.IsNotNull(model, nameof(model));

            var data = senPropertyService.ReadNotSupportedJson(model);
            if (data == null)
                return;

            senPropertyJsonService.Write(stream, data);
        }
    }
}
