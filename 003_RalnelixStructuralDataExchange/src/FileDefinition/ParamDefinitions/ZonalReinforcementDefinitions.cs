/*
 * Imports zonal reinforcement records from an XML exchange table into the project's
 * ReinforcmentLayerZoneDatas collection. LoadData reads the table's type attribute and sends it
 * either to the longitudinal loader or to the stirrup (link) loader. Each loader first maps the
 * file's parameter identifiers through DefinitionFileAdjuster using its own header dictionary,
 * then builds one ReinforcmentLayerZoneData per object that GetObjects returns. Both loaders share
 * two helpers: GetMaterial, which resolves materials against the collection passed to the
 * constructor and registers them in the project, and GetAllocation, which turns the nested
 * reference table into a member Allocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.Utilities;
using RowDefinition = Ralnelix.Structural.DataExchange.FileDefinition.Utils.Row;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    /// <summary>
    /// Loader for zone reinforcement tables; it overrides LoadData itself, so the table returned by
    /// GetParamMap is not used to read these rows.
    /// </summary>
    internal class ZonalReinforcementDefinitions : DefinitionsBase<ReinforcmentLayerZoneData>
    {
        /// <summary>
        /// Passed to AdjustParamIdentifiers by both loaders. LoadData compares the table type
        /// against a literal with the same text.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddConcrete.ZonesData.1";
        protected override string ContainerGuid { get; } = "{D76AFA75-915A-48FE-8FCE-4B099332E356}";

        /// <summary>
        /// Column names read by the longitudinal loader; each maps to a one-element array holding
        /// 0. Keys must match the strings passed to the paramEntity getters exactly, including
        /// "x@beg@" and the spelling "Lenght for presentation", or those lookups will not line up
        /// with the adjusted map.
        /// </summary>
        private readonly Dictionary<string, int[]> _longitudinalHeaders =
            new Dictionary<string, int[]>
            {
                { "Reference Table", new[] { 0 } },
                { "Name", new[] { 0 } },
                { "UniqueID", new[] { 0 } },
                { "Coord. definition", new[] { 0 } },
                { "Position x1", new[] { 0 } },
                { "Position x2", new[] { 0 } },
                { "Origin", new[] { 0 } },
                { "Type of zone", new[] { 0 } },
                { "Position number", new[] { 0 } },
                { "Material", new[] { 0 } },
                { "Diameter", new[] { 0 } },
                { "Number of bars", new[] { 0 } },
                { "Whole length beam/span", new[] { 0 } },
                { "Member", new[] { 0 } },
                { "Detailing", new[] { 0 } },
                { "Bar", new[] { 0 } },
                { "x@beg@", new[] { 0 } },
                { "y@beg@", new[] { 0 } },
                { "z@beg@", new[] { 0 } },
                { "x@end@", new[] { 0 } },
                { "y@end@", new[] { 0 } },
                { "z@end@", new[] { 0 } },
                { "Lenght for presentation", new[] { 0 } },
                { "Torsion", new[] { 0 } },
                { "Location", new[] { 0 } },
                { "Total length", new[] { 0 } }
            };

        /// <summary>
        /// Column names read by the stirrup loader. They extend the longitudinal set with cover,
        /// spacing, stirrup type, span/zone and begin/end columns, and drop "Number of bars" and
        /// "Bar".
        /// </summary>
        private readonly Dictionary<string, int[]> _stirrupHeaders =
            new Dictionary<string, int[]>
            {
                { "Reference Table", new[] { 0 } },
                { "Name", new[] { 0 } },
                { "UniqueID", new[] { 0 } },
                { "Coord. definition", new[] { 0 } },
                { "Position x1", new[] { 0 } },
                { "Position x2", new[] { 0 } },
                { "Origin", new[] { 0 } },
                { "Type of zone", new[] { 0 } },
                { "Position number", new[] { 0 } },
                { "Material", new[] { 0 } },
                { "Diameter", new[] { 0 } },
                { "Stirrups covers", new[] { 0 } },
                { "Stirrups distances", new[] { 0 } },
                { "Calculation of cuts number", new[] { 0 } },
                { "Type stirrup", new[] { 0 } },
                { "Whole length beam/span", new[] { 0 } },
                { "Member", new[] { 0 } },
                { "Test of overlapping stirrups", new[] { 0 } },
                { "Detailing", new[] { 0 } },
                { "Diameter of mandrel dm =x*ds(s), x =", new[] { 0 } },
                { "Real distance", new[] { 0 } },
                { "x@beg@", new[] { 0 } },
                { "y@beg@", new[] { 0 } },
                { "z@beg@", new[] { 0 } },
                { "x@end@", new[] { 0 } },
                { "y@end@", new[] { 0 } },
                { "z@end@", new[] { 0 } },
                { "Lenght for presentation", new[] { 0 } },
                { "Torsion", new[] { 0 } },
                { "Torsion type", new[] { 0 } },
                { "Anchorage L", new[] { 0 } },
                { "Keep formwork", new[] { 0 } },
                { "Span", new[] { 0 } },
                { "Zone", new[] { 0 } },
                { "Distance to begin", new[] { 0 } },
                { "Distance to end", new[] { 0 } },
                { "Length", new[] { 0 } },
                { "Numbers", new[] { 0 } },
                { "Distance", new[] { 0 } },
                { "Part", new[] { 0 } },
                { "Begin", new[] { 0 } },
                { "End", new[] { 0 } }
            };
        /// <summary>
        /// The material collection is kept for GetMaterial, which every row of either table calls.
        /// </summary>
        public ZonalReinforcementDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Ralnelix.Structural.ModelData.Material> materials) : base(xmlConstants)
        {
            MaterialCollection = materials;
        }
        protected override ProjectCollectionBase<ReinforcmentLayerZoneData> GetProjectCollection(Project project)
        {
            // Rows are not added through this collection; both loaders add directly to
            // project.ReinforcmentLayerZoneDatas.
            return project.ReinforcmentLayerZoneDatas;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Returns null, so no deleted-items collection is supplied for this table.
            return null;
        }
        protected override Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ReinforcmentLayerZoneData> GetParamMap()
        {
            // Returns a newly constructed table; the columns are read by name in the loaders
            // below.
            return new Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ReinforcmentLayerZoneData>();
        }

        public override void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project, DataConversionSettings converterSettings)
        {
            // Yields null when the type attribute is absent, because of FirstOrDefault and the ?.
            // access.
            var typeId = tableElement.Attributes(converterSettings.XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;

            // Only an exact, case-sensitive match selects the longitudinal path. A missing, empty
            // or different type sends the table to the stirrup loader.
            if (!string.IsNullOrEmpty(typeId) &&
                typeId.Equals("DataAddConcrete.ZonesData.1"))
            {
                LoadLongitudinalReinforcements(tableElement, nameSpace, defTableElement, defFileNameSpace, project);
            }
            else
            {

                LoadLinkReinforcements(tableElement, nameSpace, defTableElement, defFileNameSpace, project);
            }
        }
        /// <summary>
        /// Lookup source for GetMaterial; set once, in the constructor.
        /// </summary>
        private ProjectCollectionBase<Ralnelix.Structural.ModelData.Material> MaterialCollection { get; set; }

        private void LoadLongitudinalReinforcements(XElement tableElement, XNamespace nameSpace,
            XContainer defTableElement, XNamespace defFileNameSpace, Project project)
        {
            // Builds the identifier map that GetObjects uses to address the columns listed in
            // _longitudinalHeaders.
            var paramsMap = DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(tableElement, ContainerName, nameSpace,
                defTableElement, defFileNameSpace, _longitudinalHeaders, XmlConstants);

            foreach (var paramEntity in GetObjects(tableElement, nameSpace, paramsMap))
            {
                // Calls written as GetAllX(...).First() take the first value group of a
                // multi-value column and throw if that column yields no groups. Flags stored as
                // integers become true only when they equal 1. Materials always holds one entry,
                // which is null when the name is not found.
                var data = new ReinforcmentLayerZoneData
                {
                    Id = paramEntity.Id,
                    Name = paramEntity.GetString("Name"),
                    CoordinateType = (CoordinateType)paramEntity.GetInteger("Coord. definition"),
                    PositionX1 = paramEntity.GetDouble("Position x1"),
                    PositionX2 = paramEntity.GetDouble("Position x2"),
                    OrigionType = (OrigionType)paramEntity.GetInteger("Origin"),
                    TypeOfZone = paramEntity.GetString("Type of zone"),
                    Materials = new List<Ralnelix.Structural.ModelData.Material> { GetMaterial(project, paramEntity.GetReferenceName("Material")) },
                    PositionNumbers = paramEntity.GetAllIntegers("Position number").First().ToList(),
                    Diameters = paramEntity.GetAllDoubles("Diameter"),
                    NoOfBars = paramEntity.GetAllIntegers("Number of bars").First().ToList(),
                    WholeLengthBeamSpan = paramEntity.GetInteger("Whole length beam/span") == 1,
                    MemberString = paramEntity.GetString("Member"),
                    Detailing = paramEntity.GetInteger("Detailing") == 1,
                    Bars = paramEntity.GetAllIntegers("Bar").First().ToList(),
                    XBeg = paramEntity.GetAllDoubles("x@beg@").First().ToList(),
                    YBeg = paramEntity.GetAllDoubles("y@beg@").First().ToList(),
                    ZBeg = paramEntity.GetAllDoubles("z@beg@").First().ToList(),
                    XEnd = paramEntity.GetAllDoubles("x@end@").First().ToList(),
                    YEnd = paramEntity.GetAllDoubles("y@end@").First().ToList(),
                    ZEnd = paramEntity.GetAllDoubles("z@end@").First().ToList(),
                    LengthForPresentation = paramEntity.GetAllDoubles("Lenght for presentation").First().ToList(),
                    Torsion = paramEntity.GetAllIntegers("Torsion").First().Select(x => x == 1).ToList(),
                    Allocation = GetAllocation(paramEntity.GetElement("Reference Table"), nameSpace, project)

                };
                // Makes the name carry the id, e.g. "Zone A" with Id 7 becomes "Zone A#7". The
                // stirrup loader keeps the raw name.
                data.Name = $"{data.Name}#{data.Id}";
                project.ReinforcmentLayerZoneDatas.Add(data);
            }
        }

        private void LoadLinkReinforcements(XElement tableElement, XNamespace nameSpace,
            XContainer defTableElement, XNamespace defFileNameSpace, Project project)
        {
            // Same adjustment as the longitudinal path, but driven by _stirrupHeaders.
            var paramsMap = DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(tableElement, ContainerName, nameSpace,
                defTableElement, defFileNameSpace, _stirrupHeaders, XmlConstants);

            foreach (var paramEntity in GetObjects(tableElement, nameSpace, paramsMap))
            {
                // Only the fields common to both table kinds are set in the initializer; the rest
                // are assigned one by one below.
                var data = new ReinforcmentLayerZoneData
                {
                    Id = paramEntity.Id,
                    Name = paramEntity.GetString("Name"),
                    CoordinateType = (CoordinateType)paramEntity.GetInteger("Coord. definition"),
                    PositionX1 = paramEntity.GetDouble("Position x1"),
                    PositionX2 = paramEntity.GetDouble("Position x2"),
                    OrigionType = (OrigionType)paramEntity.GetInteger("Origin"),
                    TypeOfZone = paramEntity.GetString("Type of zone")
                };
                // The material is resolved before the value columns are read, so it is registered
                // in the project even if a later First() throws for this row.
                data.Materials = new List<Ralnelix.Structural.ModelData.Material> { GetMaterial(project, paramEntity.GetReferenceName("Material")) };
                data.PositionNumbers = paramEntity.GetAllIntegers("Position number").First().ToList();
                data.StirrupsCovers = paramEntity.GetDouble("Stirrups covers");
                data.StirrupsDistance = paramEntity.GetDouble("Stirrups distances");
                data.CalcOfCutNumbers = (CalcOfCutNumbers)paramEntity.GetInteger("Calculation of cuts number");
                // Chooses the value group with the most positive entries. For example, groups
                // [0,0] and [2,1,0] give [2,1,0]. Ties keep file order because OrderByDescending
                // is stable. With no groups the result is a single StirrupType cast from 0.
                data.StirrupTypes = (paramEntity.GetAllIntegers("Type stirrup").OrderByDescending(x => x.Count(v => v > 0)).FirstOrDefault()?.ToList() ?? new List<int> { 0 }).Select(x => (StirrupType)x).ToList();
                data.WholeLengthBeamSpan = paramEntity.GetInteger("Whole length beam/span") == 1;
                data.OverlappingStirrup = paramEntity.GetInteger("Test of overlapping stirrups") == 1;
                data.MemberString = paramEntity.GetString("Member");
                data.Detailing = paramEntity.GetInteger("Detailing") == 1;
                data.XBeg = paramEntity.GetAllDoubles("x@beg@").First().ToList();
                data.YBeg = paramEntity.GetAllDoubles("y@beg@").First().ToList();
                data.ZBeg = paramEntity.GetAllDoubles("z@beg@").First().ToList();
                data.XEnd = paramEntity.GetAllDoubles("x@end@").First().ToList();
                data.YEnd = paramEntity.GetAllDoubles("y@end@").First().ToList();
                data.ZEnd = paramEntity.GetAllDoubles("z@end@").First().ToList();
                data.LengthForPresentation = paramEntity.GetAllDoubles("Lenght for presentation").First().ToList();
                data.Torsion = paramEntity.GetAllIntegers("Torsion").First().Select(x => x == 1).ToList();
                data.Allocation = GetAllocation(paramEntity.GetElement("Reference Table"), nameSpace, project);
                // Span is a single integer, unlike the per-zone lists that follow.
                data.Span = paramEntity.GetInteger("Span");
                // Same choice rule as the stirrup types: the group with the most positive entries,
                // or [0] when there are none.
                data.Zones = (paramEntity.GetAllIntegers("Zone").OrderByDescending(x => x.Count(v => v > 0)).FirstOrDefault()?.ToList() ?? new List<int> { 0 });
                data.Lengths = (paramEntity.GetAllDoubles("Length").OrderByDescending(x => x.Count(v => v > 0)).FirstOrDefault()?.ToList() ?? new List<double> { 0 });
                // Diameters and the columns below keep every value group, not just one.
                data.Diameters = paramEntity.GetAllDoubles("Diameter");
                data.Distances = paramEntity.GetAllDoubles("Distance");
                data.RealDistances = paramEntity.GetAllDoubles("Real distance");
                data.DistancesToBegin = paramEntity.GetAllDoubles("Distance to begin");
                data.DistancesToEnd = paramEntity.GetAllDoubles("Distance to end");
                data.Numbers = paramEntity.GetAllIntegers("Numbers");
                // Only the first group of part names is used; an empty list stands in when there
                // are no groups.
                data.Parts = paramEntity.GetAllStrings("Part").FirstOrDefault()?.ToList() ?? new List<string>();
                // The ?. also covers a null result from GetAllDoubles, which then falls back to
                // [0]. The outer ToList copies the chosen group.
                var begin = (paramEntity.GetAllDoubles("Begin")
                                  ?.OrderByDescending(x => x.Count(v => v > 0))
                                  .FirstOrDefault()
                                  ?.ToList() ?? new List<double> { 0 }).ToList();
                // The chosen "Begin" group is appended as one extra group to the list already read
                // from "Distance to begin", but only when it holds a positive value. An all-zero
                // group such as [0,0] is skipped.
                if (begin.Any(x => x > 0)) data.DistancesToBegin.Add(begin.ToArray());

                // Same selection and append rule as "Begin", applied to DistancesToEnd.
                var end = (paramEntity.GetAllDoubles("End")
                                  ?.OrderByDescending(x => x.Count(v => v > 0))
                                  .FirstOrDefault()
                                  ?.ToList() ?? new List<double> { 0 }).ToList();
                if (end.Any(x => x > 0)) data.DistancesToEnd.Add(end.ToArray());
                project.ReinforcmentLayerZoneDatas.Add(data);
            }
        }

        /// <summary>
        /// Returns the material whose key matches the name, or null when none does.
        /// </summary>
        private Ralnelix.Structural.ModelData.Material GetMaterial(Project project, string materialName)
        {
            var mat = MaterialCollection.FirstOrDefaultWithKey(materialName);
            if (mat != null)
            {
                // Add runs on every successful lookup, so a material used by several zones is
                // passed to project.Materials.Add once per zone.
                project.Materials.Add(mat);
            }
            return mat;
        }
        /// <summary>
        /// Resolves the first row of the reference table whose member-name cell matches a key in
        /// project.Members, and returns an Allocation for that member, or null when no row matches.
        /// </summary>
        private ModelData.StructuralAnalysisModelData.ProjectObjectBase.Allocation GetAllocation(XElement element, XNamespace nameSpace, Project project)
        {
            // Each row exposes its header elements and its value cells; only the first row's
            // headers are used to find the column.
            var referenceRows = XmlHelpers.GetRows(element, nameSpace, XmlConstants);
            var headers = referenceRows.FirstOrDefault()?.Headers ?? new List<XElement>();
            // Finds the header typed "Member Name" and strips every "h" from its local name to get
            // the column number. For example, header "h5" gives 5, so cell "p5" is read. Without
            // such a header the column defaults to 3. int.Parse throws if the remainder is not
            // numeric.
            var refIndex = int.Parse(headers.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value.Equals("Member Name") ?? false)?.Name.LocalName.Replace("h", "") ?? "3");
            // Rows whose cell is missing compare "0" as the key. Pairs from project.Members with a
            // null Value are filtered out. Only the first surviving row becomes the Allocation,
            // typed as Member and carrying that member's Id and Name.
            return
                referenceRows.Select(row => new
                {
                    row,
                    refProp =
                        row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{refIndex}"))
                            ?.Attributes(XmlConstants.ValueElement)
                            .FirstOrDefault()?.Value ?? "0"
                })
                    .Select(b => new
                    {
                        b.row, b.refProp,
                        refMember = project.Members.FirstOrDefault(x => x.Key.Equals(b.refProp))
                    })
                    .Where(b => b.refMember.Value != null)
                    .Select(b => new ModelData.StructuralAnalysisModelData.ProjectObjectBase.Allocation()
                    {
                        ReferenceType = typeof(Member),
                        Id = b.refMember.Value.Id,
                        Name = b.refMember.Value.Name
                    }).ToList().FirstOrDefault();
        }
        
    }
}
