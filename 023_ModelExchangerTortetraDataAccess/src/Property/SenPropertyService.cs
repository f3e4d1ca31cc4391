/*
 * Copies model property values that are not exported to SEN into a flat list of id, name and value
 * string items, and later writes them back onto a model. Values go through string converters
 * registered per exact property type in the constructor. The Id of each configured information
 * type is stored under that type's SenClassId with the name "Id@", so it can be found again by
 * class. On write those id items are applied first and the model's id lookup is refreshed; only
 * then are the other items matched to elements by instance Id and set by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CSInfrastructure.CodeContracts;
using CSInfrastructure.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Property;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Property
{
    public sealed class SenPropertyService : ISenPropertyService
    {
       private readonly ISenObjectConfigurator configurator;
        /// <summary>
        /// Parsers from stored string to property value, keyed by exact property type. Guid and
        /// Guid? need separate entries, and any other type makes Write throw.
        /// </summary>
        private readonly IDictionary<Type, Func<string, object>> propertyTypeToConverter =
            new Dictionary<Type, Func<string, object>>();

        /// <summary>
        /// Formatters from property value to string, keyed the same way; an unregistered type makes
        /// Read throw.
        /// </summary>
        private readonly IDictionary<Type, Func<object, string>> propertyConverterToType =
            new Dictionary<Type, Func<object, string>>();

        /// <summary>
        /// SenClassId of each registered information type, with the reverse map below. Both maps
        /// are filled together, and Add throws if a type or an id is registered twice.
        /// </summary>
        private readonly IDictionary<Type, Guid> typeToGuid= new Dictionary<Type, Guid>();
        private readonly IDictionary<Guid, Type> guiToType = new Dictionary<Guid, Type>();
        /// <summary>
        /// Property names that WriteNotSupportedJson treats as id items. Only "Id@" is ever added,
        /// so the set absorbs the repeated adds.
        /// </summary>
        private readonly ISet<string> validIdPropNames = new HashSet<string>();

        public SenPropertyService(ISenObjectConfigurator configurator) {
            this.configurator = Guard.IsNotNull(configurator, nameof(configurator));

            AddPropertyType(typeof(string), data => data, ConvertToString);
            AddPropertyType(typeof(Guid), 
                data => data.ParseGuidAsInvariant() ?? Guid.Empty, 
                ConvertToString);
            AddPropertyType(typeof(Guid?), 
                data => data.ParseGuidAsInvariant(),
                ConvertToString);
            AddPropertyType(typeof(LocalCoordinateSystem?), data => data.ToEnum(LocalCoordinateSystem.CsysMain), ConvertToString);
            AddPropertyType(typeof(LocalCoordinateSystem), data => data.ToEnum(LocalCoordinateSystem.CsysMain), ConvertToString);

            AddOneConfigurationForType(typeof(SenModelInformation));
            AddOneConfigurationForType(typeof(SenProjectInformation));
        }

        /// <summary>
        /// Registers a type for id round-tripping only when the configurator has a configuration
        /// for it; null and unconfigured types are ignored.
        /// </summary>
        private void AddOneConfigurationForType(Type typeForJob)
        {
            if(typeForJob == null)
                return;
            if (!configurator.HasConfigurationFor(typeForJob))
                return;

            var config = configurator.GetConfiguration(typeForJob);
            typeToGuid.Add(config.ConfiguredType, config.SenClassId);
            guiToType.Add(config.SenClassId, config.ConfiguredType);
            validIdPropNames.Add("Id@");
        }

        /// <inheritdoc />
        public UnsupportedPropertyModelJson ReadNotSupportedJson(DataModelDataAccess.SenModel model)
        {
            Guard.IsNotNull(model, nameof(model));

            // Types are visited in dependency-tree order, so output items are grouped by type in
            // that order.
            var types = new Queue<Type>(model.DependencyModel.DependencyTree);

            var configJson = new UnsupportedPropertyModelJson();
            while (types.Count > 0)
            {
                var type = types.Dequeue();
                if (!configurator.HasConfigurationFor(type))
                    continue;

                var config = configurator.GetConfiguration(type);
                // Only properties with ExportToSen false are collected.
                var configProps = config.Properties.Where(x => !x.ExportToSen).ToList();
                var elements = model.DependencyModel.GetElements(type);

                if (!configProps.Any() || !elements.Any())
                    continue;

                foreach (var element in elements)
                    foreach (var property in configProps)
                    {
                        var json = Read(element, property);
                        // Blank values are skipped. ConvertToString returns "" for null, so an
                        // unset Guid? property, for example, produces no item.
                        if (string.IsNullOrWhiteSpace(json?.PropertyValue))
                            continue;

                        // For registered information types, the Id item is keyed by the class's
                        // SenClassId rather than by the instance id, and renamed "Id@". This lets
                        // the write side find the element even though its instance Id is the very
                        // value being restored.
                        if (json.PropertyName == "Id" && typeToGuid.ContainsKey(element.GetType()))
                        {
                            json.Id = typeToGuid[element.GetType()];
                            json.PropertyName = "Id@";
                        }
                        
                        configJson.Properties.Add(json);
                    }
            }

            return configJson;
        }

        /// <inheritdoc />
        public void WriteNotSupportedJson(DataModelDataAccess.SenModel model, UnsupportedPropertyModelJson data)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(data, nameof(data));

            // Id items must run first. RunNotSupportedIds changes element ids and refreshes the
            // model's lookup, and only after that can RunNutSupportedElements find elements by the
            // ids recorded in the other items.
            RunNotSupportedIds(model, data.Properties.Where(item => validIdPropNames.Contains(item.PropertyName)).ToList());

            RunNutSupportedElements(model,
                data.Properties.Where(item => !validIdPropNames.Contains(item.PropertyName)).ToList());
        }

        private void RunNotSupportedIds(DataModelDataAccess.SenModel model, List<UnsupportedPropertyItemJson> idProps) {
            foreach (var unsupportedPropertyItemJson in idProps) {
                // Here the item Id is a SenClassId; unknown classes are skipped.
                if (!guiToType.ContainsKey(unsupportedPropertyItemJson.Id))
                    continue;

                var elements = model.DependencyModel.GetElements(guiToType[unsupportedPropertyItemJson.Id]);

                if (elements == null)
                    continue;

                // An unparseable value becomes Guid.Empty and is skipped, so no element is given
                // an empty id.
                var id = unsupportedPropertyItemJson.PropertyValue.ParseGuidAsInvariant() ?? Guid.Empty;
                if (id == Guid.Empty)
                    continue;

                // Every element of the type receives the same id.
                foreach (var item in elements)
                    item.Id = id;

            }

            // Update id again if model was changed
            if(idProps.Any())
                model.UpdateItemForGuid();
        }

        private void RunNutSupportedElements(DataModelDataAccess.SenModel model, IList<UnsupportedPropertyItemJson> idProp) {
            if (idProp == null || !idProp.Any())
                return;

            foreach (var unsupportedPropertyItemJson in idProp)
            {
                // Here the item Id is the element's instance id; ids with no matching element are
                // skipped.
                var item = model.GetItemForGuid(unsupportedPropertyItemJson.Id);
                if (item == null)
                    continue;

                var type = item.GetType();
                // Matches a public property by exact name. No match gives null, which Write
                // ignores.
                var property = type.GetProperties().FirstOrDefault(property => property.Name == unsupportedPropertyItemJson.PropertyName);
                Write(item, property, unsupportedPropertyItemJson);
            }
        }

        private UnsupportedPropertyItemJson Read(ISenObject item, ISenObjectPropertyConfiguration property) {
            var json = new UnsupportedPropertyItemJson
            {
                Id = item.Id,
                PropertyName = property.PropertyName
            };

            var type = property.PropertyType;
            // Reached for any property type other than string, Guid, Guid? and
            // LocalCoordinateSystem (nullable or not).
            if (!propertyConverterToType.ContainsKey(type))
                throw new NotImplementedException("Is not implemented");

            json.PropertyValue = propertyConverterToType[type](property.GetPropertyValue(item));
            return json;
        }

        private void Write(ISenObject item, PropertyInfo property, UnsupportedPropertyItemJson unsupportedPropertyItemJson) {
            if (property == null || string.IsNullOrWhiteSpace(unsupportedPropertyItemJson?.PropertyValue))
                return;

            var type = property.PropertyType;
            if (!propertyTypeToConverter.ContainsKey(type))
                throw new NotImplementedException("Is not implemented");

            // When ParseGuidAsInvariant gives null, a Guid property receives Guid.Empty while a
            // Guid? property receives null.
            var convertToObject = propertyTypeToConverter[type](unsupportedPropertyItemJson.PropertyValue);
            property.SetValue(item, convertToObject);
        }

        /// <summary>
        /// Null becomes "", which callers treat as no value.
        /// </summary>
        public string ConvertToString(object data) => data == null ? "" : data.ToString();

        /// <summary>
        /// Both directions are registered together; Add throws on a duplicate type.
        /// </summary>
        private void AddPropertyType(Type type, Func<string, object> convertor, Func<object, string> convertorString)
        {
            propertyTypeToConverter.Add(type, convertor);
            propertyConverterToType.Add(type, convertorString);
        }
    }
}
