/*
 * Contract for a handler of one parameter kind. CanParse tests a container name, and LoadData
 * receives a table element and its definition-file element, each with its namespace, together with
 * the project and conversion settings. GetContentToWrite returns an element built from the project
 * and settings plus optional string arguments.
 */
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;

namespace Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses
{
    public interface IParamDefinition
    {
        bool CanParse(string container);

        void LoadData(XElement tableElement, XNamespace nameSpace,
            XContainer defTableElement, XNamespace defFileNameSpace,
            Project project, DataConversionSettings converterSettings);

        XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings,
            DataConversionSettings convertorSettings, params string[] args);
    }
}
