/*
 * Sets up writing of the Ralnelix exchange format. The constructor fixes the format, builds
 * conversion settings for it, and then fills Definitions with the parameter definitions used for
 * this format. CreateBaseElement builds the root project element from XmlConstants. It adds the
 * definition element only when GetDefElement returns one, then adds a container holding the
 * project header.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Converter;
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
    /// The ralnelix file generator.
    /// </summary>

    public class RalnelixFileGenerator : FileGenerator
    {
        /// <summary>
        /// Order matters here: SupportedType is set first because DataConversionSettings is built
        /// from it, and LoadDefinitions runs last so each definition is built after the settings
        /// are assigned.
        /// </summary>
        public RalnelixFileGenerator(IDataExchangeSettings dataExchangeSettings) : base(dataExchangeSettings)
        {
            SupportedType = ExchangeFileFormat.Ralnelix;
            DataConversionSettings = new DataConversionSettings(SupportedType);
            LoadDefinitions();
        }

        /// <summary>
        /// Each call replaces the whole Definitions list instead of appending, so calling it again
        /// does not create duplicate definitions.
        /// </summary>
        protected override void LoadDefinitions()
        {
            // Member, profile-sheet, 2D-member and foundation-block definitions get null as their
            // second argument here, where the Tortetra parser passes its Materials or
            // CrossSections collections.
            Definitions = new List<IParamDefinition>
            {
                new LayerDefinition(XmlConstants),
                new NodeDefinitions(XmlConstants),
                new MemberDefinitions(XmlConstants, null),
                new ProfileSheetDefinitions(XmlConstants, null),
                new Member2DDefinitions(XmlConstants, null),
                new FoundationBlockDefinitions(XmlConstants, null),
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
                new SurfaceSupportDefinition(XmlConstants)
            };
        }

        /// <summary>
        /// The root element gets up to two children, in this order: the optional definition
        /// element, then a single header container.
        /// </summary>
        protected override XElement CreateBaseElement(Project project)
        {
            var baseEle = new XElement(XmlConstants.ProjectElement);
            var defEle = GetDefElement();
            // When GetDefElement returns null, the root element goes out with only the header
            // container.
            if (defEle != null)
                baseEle.Add(defEle);
            var containerEle = new XElement(XmlConstants.ContainerElement);
            // The identifier and type strings are fixed literals written as they stand on every
            // generated file.
            containerEle.SetAttributeValue(XmlConstants.IdElement, "{AC021036-C943-4B46-88E4-72CFB9D9391C}");
            containerEle.SetAttributeValue(XmlConstants.EnumTypeElement, "EP_GraphicDsObjects.EP_BaseDataProjectHeader.1");
            // The header is written with "RALNELIX" as the program marker.
            containerEle.Add(GetProjectElement(project, "RALNELIX"));
            baseEle.Add(containerEle);

            // Only the base structure is returned; the project argument is used only for the
            // header.
            return baseEle;
        }
    }
}
