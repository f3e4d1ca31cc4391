/*
 * Configures the base generator for the Tortetra format and builds that format's root element. The
 * constructor sets the format, creates the matching DataConversionSettings and only then loads the
 * definitions. That order matters because every definition receives XmlConstants, which is read
 * from those settings. The root holds the definition document's root element, followed by a
 * container that wraps the project header table.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Generator
{
    /// <summary>
    /// Generator for the Tortetra XML exchange format. Output is built from the definition file header,
    /// a project header table, then each section produced by the definitions listed in
    /// LoadDefinitions.
    /// </summary>
    public class TortetraFileGenerator : FileGenerator
    {
        public TortetraFileGenerator(IDataExchangeSettings dataExchangeSettings) : base(dataExchangeSettings)
        {
            // SupportedType is passed to DataConversionSettings on the next line, so it has to be
            // set first.
            SupportedType = ExchangeFileFormat.Tortetra;
            DataConversionSettings = new DataConversionSettings(SupportedType);
            LoadDefinitions();
        }

        protected override void LoadDefinitions()
        {
            // After materials and cross-sections, sections are written in this list's order. The
            // profile sheet, 2D member and practical reinforcement definitions get null as their
            // second constructor argument.
            Definitions = new List<IParamDefinition>
            {
                new LayerDefinition(XmlConstants),
                new NodeDefinitions(XmlConstants),
                new MemberDefinitions(XmlConstants),
                new ProfileSheetDefinitions(XmlConstants, null),
                new Member2DDefinitions(XmlConstants, null),
                new FoundationBlockDefinitions(XmlConstants),
                new NodalSupportDefinitions(XmlConstants),
                new LineSupportLineDefinitions(XmlConstants),
                new LineSupportSurfaceDefinitions(XmlConstants),
                new MemberHingeDefinitions(XmlConstants),
                new LineHingeDefinitions(XmlConstants),
                new RigidArmDefinitions(XmlConstants),
                new OpeningDefinitions(XmlConstants),
                new LoadGroupDefinitions(XmlConstants),
                new LoadCaseDefinitions(XmlConstants),
                new LoadCombinationsDefinition(XmlConstants),
                new PointLoadPointDefinitions(XmlConstants),
                new PointLoadFreeDefinitions(XmlConstants),
                new PointLoadLineDefinitions(XmlConstants),
                new LineLoadMemberDefinitions(XmlConstants),
                new LineLoadFreeDefinitions(XmlConstants),
                new LineLoadSurfaceDefinitions(XmlConstants),
                new AreaLoadFreeDefinitions(XmlConstants),
                new AreaLoadSurfaceDefinitions(XmlConstants),
                new MemberOpeningDefinitions(XmlConstants),
                new LoadPanelDefinitions(XmlConstants),
                new SubSoilDefinition(XmlConstants),
                new SurfaceSupportDefinition(XmlConstants),
                new PracticalReinforcementDefinitions(XmlConstants, null)
            };
        }

        protected override XElement CreateBaseElement(Project project)
        {
            // The definition root is nested under this element as its first child.
            var constructDict = new XElement(XmlConstants.ProjectElement);

            // Reads from disk on every call, and first writes a temp file when settings name no
            // definition file, so building the root element performs file I/O.
            var def = GetDefElement();

            if (def != null)
                constructDict.Add(def);
            var tableElement = new XElement(XmlConstants.TableElement);
            // The table carries a fixed id, enum type and name; the header record inside it comes
            // from the base GetProjectElement, using the product name passed below.
            tableElement.SetAttributeValue(XmlConstants.IdElement, "8055E4F1-2FE5-47D8-9A5A-74358CF1D42B");
            tableElement.SetAttributeValue(XmlConstants.EnumTypeElement, "ProjectData.EP_ProjectData.1");
            tableElement.SetAttributeValue(XmlConstants.TableNameAttribute, "Project");

            tableElement.Add(GetProjectElement(project, "TORTETRA Engineer"));

            // The container is appended after the definition root, so the root holds the
            // definition root and then the header container before the base writer adds the data
            // sections.
            var containerElement = new XElement(XmlConstants.ContainerElement);
            containerElement.SetAttributeValue(XmlConstants.IdElement, "{AC021036-C943-4B46-88E4-72CFB9D9391C}");
            containerElement.SetAttributeValue(XmlConstants.EnumTypeElement, "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1");

            containerElement.Add(tableElement);

            constructDict.Add(containerElement);


            return constructDict;
        }
    }
}
