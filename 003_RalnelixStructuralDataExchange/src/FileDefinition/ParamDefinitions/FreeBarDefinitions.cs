/*
 * Reads free reinforcement bars straight out of the XML rather than through a parameter table,
 * which is why GetParamMap returns an empty Table. LoadData first lets DefinitionFileAdjuster line
 * the file's columns up against _expectedHeaders, then turns each object into a
 * FreeReinforcementBar. Its material comes from the supplied library and its geometry and
 * allocations come from nested tables, after which the bar is added to the project. Materials are
 * copied into the project as they are referenced. Allocations resolve only against members and 2D
 * members already in the project, so references to members not yet loaded are dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class FreeBarDefinitions : DefinitionsBase<FreeReinforcementBar>
    {
        protected override string ContainerName { get; } = "Prestressing.EP_FreeBar.1";
        protected override string ContainerGuid { get; } = "{24177B0E-4DC9-491E-9380-C779C6AB8A01}";
        /// <summary>
        /// Header names that LoadData reads from each object. Each maps to a one-element int array,
        /// and the whole dictionary goes to AdjustParamIdentifiers along with the table and
        /// definition elements.
        /// </summary>
        private readonly Dictionary<string, int[]> _expectedHeaders = new Dictionary<string, int[]>()
        {
            {"Name", new int[1]},
            {"UniqueID", new int[1]},
            {"Layer", new int[1]},
            {"Position Number", new int[1]},
            {"Diameter", new int[1]},
            {"Detailing", new int[1]},
            {"Material", new int[1]},
            {"Number", new int[1]},
            {"DirX", new int[1]},
            {"DirY", new int[1]},
            {"DirZ", new int[1]},
            {"Location", new int[1]},
            {"Long/Stirrup", new int[1]},
            {"Horizontal", new int[1]},
            {"Vertical", new int[1]},
            {"Mandrel", new int[1]},
            {"Table of geometry", new int[1]},
            {"Allocation", new int[1]}
        };

        public FreeBarDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials)
            : base(xmlConstants)
        {
            MaterialCollection = materials;
        }

        protected override ProjectCollectionBase<FreeReinforcementBar> GetProjectCollection(Project project)
        {
            return project.FreeReinforcementBars;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override Table<FreeReinforcementBar> GetParamMap()
        {
            return new Table<FreeReinforcementBar>(); ;
        }

        public override void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project, DataConversionSettings converterSettings)
        {
            // The adjusted identifiers are handed to GetObjects, whose objects are then read by
            // header name through GetString, GetInteger, GetDouble and GetElement.
            var paramIdentifiers = DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(tableElement, ContainerName, nameSpace, defTableElement, defFileNameSpace, _expectedHeaders, converterSettings.XmlConstants);

            foreach (var xmlObject in GetObjects(tableElement, nameSpace, paramIdentifiers))
            {
                // Detailing is true only for the integer 1. Location and Long/Stirrup are cast
                // straight to their enums, and C# enum casts do not validate, so any integer is
                // kept as is.
                var freeBar = new FreeReinforcementBar()
                {
                    Id = xmlObject.Id,
                    Name = xmlObject.GetString("Name"),
                    PositionNumber = xmlObject.GetInteger("Position Number"),
                    Diameter = xmlObject.GetDouble("Diameter"),
                    Detailing = xmlObject.GetInteger("Detailing") == 1,
                    Material = GetMaterial(project, xmlObject.GetReferenceName("Material")),
                    Repetition = xmlObject.GetInteger("Number"),
                    DirX = xmlObject.GetDouble("DirX"),
                    DirY = xmlObject.GetDouble("DirY"),
                    DirZ = xmlObject.GetDouble("DirZ"),
                    Location = (FreeBarLocation)xmlObject.GetInteger("Location"),
                    Type = (FreeBarType)xmlObject.GetInteger("Long/Stirrup"),
                    Horizontal = xmlObject.GetDouble("Horizontal"),
                    Vertical = xmlObject.GetDouble("Vertical"),
                    Mandrel = xmlObject.GetDouble("Mandrel"),
                    TableOfGeometry = LoadGeometry(xmlObject.GetString("Name"), xmlObject.GetElement("Table of geometry"), nameSpace, project)
                };
                // Allocations are set after the initializer; an absent Allocation element gives an
                // empty list rather than null.
                freeBar.Allocations = GetAllocations(xmlObject.GetElement("Allocation"), nameSpace, project);
                project.FreeReinforcementBars.Add(freeBar);
            }
        }

        private ProjectCollectionBase<Material> MaterialCollection { get; set; }

        private Material GetMaterial(Project project, string materialName)
        {
            // Looks the name up by key in the library given to the constructor, giving null when
            // it is absent.
            var material = MaterialCollection.FirstOrDefaultWithKey(materialName);

            if (material != null) // can be null if not found
                project.Materials.Add(material); // import material

            // A missing material leaves the bar's Material null and adds nothing to
            // project.Materials.
            return material;
        }

        private Member2dGeometries LoadGeometry(string barName, XElement element, XNamespace nameSpace, Project project)
        {
            var tableOfGeometry = GetTableOfGeometry(element, nameSpace, project);

            var rows = XmlHelpers.GetRows(element, nameSpace, XmlConstants);
            // With no rows the header list is empty, so both column lookups below fall back to
            // their default numbers.
            var headers = rows.FirstOrDefault()?.Headers ?? new List<XElement>();

            // The first geometry entry starts open and is marked closed only by the test below.
            tableOfGeometry.Get(0).ClosedCurve = false;
            // The column index is the header's local name with every 'h' removed. For example, a
            // header h7 whose enum-type attribute is 'Curve type' gives 7, and the value is then
            // read from cell p7. With no such header, 3 is used here and 4 for Curve parameter.
            int curveType = int.Parse(headers.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement)?.FirstOrDefault()?.Value.Equals("Curve type") ?? false)?.Name.LocalName.Replace("h", "") ?? "3");
            int curveParameter = int.Parse(headers.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement)?.FirstOrDefault()?.Value.Equals("Curve parameter") ?? false)?.Name.LocalName.Replace("h", "") ?? "4");
            // Only geometries with more than two entries can be closed.
            if (tableOfGeometry.Count > 2)
            {
                // Both values come from the last row, and a missing cell or attribute reads as
                // "0". The parameter is parsed with the invariant culture, so its decimal
                // separator must be a dot.
                int cTypeVal = Convert.ToInt32(rows.LastOrDefault()?.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($@"p{curveType}"))?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0");
                double cParameterVal = Convert.ToDouble(rows.LastOrDefault()?.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($@"p{curveParameter}"))?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0", CultureInfo.InvariantCulture);
                // Example: curve type 2 with parameter 0.5 closes the curve, while a parameter of
                // 0.00005 or a curve type of 10 leaves it open.
                if (cTypeVal < 10 && tableOfGeometry.Count > 2 && Math.Abs(cParameterVal) > 0.0001)
                {
                    tableOfGeometry.Get(0).ClosedCurve = true;
                }
            }

            return tableOfGeometry;
        }

        private List<Allocation> GetAllocations(XElement element, XNamespace nameSpace, Project project)
        {
            if (element == null)
                return new List<Allocation>();

            var rows = XmlHelpers.GetRows(element, nameSpace, XmlConstants);
            var headers = rows.FirstOrDefault()?.Headers ?? new List<XElement>();
            // This uses the same h-stripping as LoadGeometry; the Ref header defaults to column 2
            // and Ref name to column 3.
            int refIndex = int.Parse(headers.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement)?.FirstOrDefault()?.Value.Equals("Ref") ?? false)?.Name.LocalName.Replace("h", "") ?? "2");
            int refNameIndex = int.Parse(headers.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement)?.FirstOrDefault()?.Value.Equals("Ref name") ?? false)?.Name.LocalName.Replace("h", "") ?? "3");

            // For each row, the reference-name attribute of cell p{refIndex} names the member, and
            // the value of cell p{refNameIndex} decides its kind. Text containing 'Plane'
            // (case-sensitive) searches project.Members2d and tags the allocation Member2d;
            // anything else searches project.Members and tags it Member. Rows whose lookup yields
            // no member are removed by the Where. Example: refProp 'Plane 3' with refName 'P.1'
            // gives a Member2d allocation carrying that member's Id and Name, provided 'P.1' is a
            // key in Members2d.
            var allocations = rows
                .Select(row => new { row, refName = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($@"p{refIndex}"))?.Attributes(XmlConstants.ReferenceNameElement).FirstOrDefault()?.Value ?? "0" })
                .Select(t => new { t, refProp = t.row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($@"p{refNameIndex}"))?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0" })
                .Select(b => new { b, refType = b.refProp.Contains("Plane") ? typeof(Member2d) : typeof(Member) })
                .Select(b => new { b, refMember = b.b.refProp.Contains("Plane") ? project.Members2d.FirstOrDefault(x => x.Key.Equals(b.b.t.refName)).Value as ProjectObjectBase : project.Members.FirstOrDefault(x => x.Key.Equals(b.b.t.refName)).Value as ProjectObjectBase })
                .Where(b => b.refMember != null)
                .Select(b => new Allocation() { ReferenceType = b.b.refType, Id = b.refMember.Id, Name = b.refMember.Name })
                .ToList();
            return allocations;
        }
    }
}
