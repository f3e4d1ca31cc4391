namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using System.Linq;
    using System.Xml.Linq;
    using BaseClasses;
    using Interfaces;
    using ModelData;
    using ModelData.Enums;
    using Utils;

    /// <summary>
    /// The project header table (ProjectData.EP_ProjectData.1): one object whose p0..p20 hold the
    /// licence, national code, product and version, structure type and the model counts. The
    /// generator writes it itself (FileGenerator.GetProjectElement); this class reads it.
    /// </summary>
    internal class ProjectDefinitions : IParamDefinition
    {
        private const string ContainerName = "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1";

        public ProjectDefinitions(IXmlConstants xmlConstants)
        {
            XmlConstants = xmlConstants;
        }

        private IXmlConstants XmlConstants { get; }

        public bool CanParse(string container)
        {
            return container == ContainerName;
        }

        public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement,
            XNamespace defFileNameSpace, Project project, DataConversionSettings converterSettings)
        {
            var xObj = tableElement?.Elements(nameSpace + XmlConstants.ObjElement).FirstOrDefault();
            if (xObj == null)
                return;

            // A missing value reads as an empty string; a count that is not a number stays 0.
            string Value(int i) => xObj.Elements(nameSpace + $"{XmlConstants.ParamElement}{i}").FirstOrDefault()
                ?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "";
            int Number(int i) => int.TryParse(Value(i), out var n) ? n : 0;

            project.LicenceName = Value(0);
            project.NationalCode = Value(1);
            project.Version = Value(2);
            if (int.TryParse(Value(3), out var structureType))
                project.StructureType = (StructureType)structureType;
            project.NoOfNodes = Number(4);
            project.NoOfBeams = Number(5);
            project.NoOfSlabs = Number(6);
            project.ProjectFileName = Value(16);
            project.ProjectFilePath = Value(17);
        }

        public XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings,
            DataConversionSettings convertorSettings, params string[] args)
        {
            return null;
        }
    }
}
