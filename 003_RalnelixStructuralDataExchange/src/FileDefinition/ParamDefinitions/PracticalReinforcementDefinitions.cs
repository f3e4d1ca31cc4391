/*
 * Reads and writes a project's practical reinforcement records as nested XML tables. On load, only
 * a table whose enum-type attribute equals ContainerName is handled. Each top-level row becomes a
 * PracticalReinforcement whose bar layers, shear layers, spans, zones, stirrup branches and point
 * arrays are parsed level by level, each level first mapping its header names to column ids with
 * GetExpectedHeaders. Member allocation is resolved against project.Members, and materials against
 * the collection given to the constructor; each material found is also added to the project. On
 * write, the same levels are rebuilt with GetSubTableElement, GetValueParam, GetEnumParam and
 * GetReferenceParam, using the header names and parameter indices that the reading lists name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Helpers;
using System.Xml.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
  /// <summary>
  /// Binds the generic definitions base to PracticalReinforcement. The overrides supply the project
  /// collection, the deleted-items list and a new Table with no parameters added here, while
  /// LoadData and GetContentToWrite walk the nested levels in this class.
  /// </summary>
  internal class PracticalReinforcementDefinitions : DefinitionsBase<PracticalReinforcement>
  {
    /// <summary>
    /// LoadData handles a table only if its enum-type attribute equals this exact string, using an
    /// ordinal, case-sensitive comparison. On output it is written as the enum type of both the
    /// container and the table.
    /// </summary>
    protected override string ContainerName { get; } = "DataAddConcrete.EP_ReinforcementAddData.1";
    /// <summary>
    /// Written as the id attribute of the outer container only; the table inside gets a fixed id of
    /// its own.
    /// </summary>
    protected override string ContainerGuid { get; } = "{EFCECD6B-0A27-4B07-892A-F9ED58D0B94D}";
    /// <summary>
    /// Column names of the top-level reinforcement table. They match the five headers written at
    /// indices 0 to 4 in CreatePracticalReinforcementElements and the parameter indices used by
    /// AddParameters.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _pradDataHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("Reference Table", 0),
      new System.Tuple<string, int>("SMax", 1),
      new System.Tuple<string, int>("SMin", 2),
      new System.Tuple<string, int>("ReinfBarLayers", 3),
      new System.Tuple<string, int>("ShearLayers", 4),
    };

    /// <summary>
    /// Column names of one bar-layer row, with the same spelling and order as the parameters
    /// GetReinfBarLayersToWrite emits at indices 0 to 22; PointArr is itself a nested sub-table.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _reinfBarHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("Name", 0),
      new System.Tuple<string, int>("Torsional", 1),
      new System.Tuple<string, int>("ReinfLayerType", 2),
      new System.Tuple<string, int>("LayerIndex", 3),
      new System.Tuple<string, int>("EdgeId", 4),
      new System.Tuple<string, int>("Diameter", 5),
      new System.Tuple<string, int>("NoOfBars", 6),
      new System.Tuple<string, int>("StartPos", 7),
      new System.Tuple<string, int>("EndPos", 8),
      new System.Tuple<string, int>("Material", 9),
      new System.Tuple<string, int>("Area_AS", 10),
      new System.Tuple<string, int>("NoOfShearLinks", 11),
      new System.Tuple<string, int>("Length", 12),
      new System.Tuple<string, int>("EdgeDistance", 13),
      new System.Tuple<string, int>("AnchorStart", 14),
      new System.Tuple<string, int>("AnchorEnd", 15),
      new System.Tuple<string, int>("EdgeCornerType", 16),
      new System.Tuple<string, int>("EdgeType", 17),
      new System.Tuple<string, int>("Stirrup", 18),
      new System.Tuple<string, int>("IndexInArray", 19),
      new System.Tuple<string, int>("EdgeIndex", 20),
      new System.Tuple<string, int>("ShearLayerIndexInArray", 21),
      new System.Tuple<string, int>("PointArr", 22),
    };

    /// <summary>
    /// Column names of one shear-layer row, matching indices 0 to 26 of GetShearLayersToWrite;
    /// SpansData is a nested sub-table read by GetSpansData.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _shearLayerHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("Name", 0),
      new System.Tuple<string, int>("Detailing", 1),
      new System.Tuple<string, int>("Torsional", 2),
      new System.Tuple<string, int>("LayerIndex", 3),
      new System.Tuple<string, int>("Area_ASW", 4),
      new System.Tuple<string, int>("MandrelDiameter", 5),
      new System.Tuple<string, int>("ZoneMaxNo", 6),
      new System.Tuple<string, int>("MinMaxSpacing", 7),
      new System.Tuple<string, int>("MainStirrupCover", 8),
      new System.Tuple<string, int>("UpperStirrupCover", 9),
      new System.Tuple<string, int>("LowerStirrupCover", 10),
      new System.Tuple<string, int>("SideStirrupCover", 11),
      new System.Tuple<string, int>("DistributionType", 12),
      new System.Tuple<string, int>("NoOfCuts", 13),
      new System.Tuple<string, int>("NoOfStirrups", 14),
      new System.Tuple<string, int>("Diameter", 15),
      new System.Tuple<string, int>("StartPos", 16),
      new System.Tuple<string, int>("EndPos", 17),
      new System.Tuple<string, int>("Material", 18),
      new System.Tuple<string, int>("IndexInArray", 19),
      new System.Tuple<string, int>("Index", 20),
      new System.Tuple<string, int>("MemberType", 21),
      new System.Tuple<string, int>("CssType", 22),
      new System.Tuple<string, int>("MinSpacing", 23),
      new System.Tuple<string, int>("MaxSpacing", 24),
      new System.Tuple<string, int>("Layout", 25),
      new System.Tuple<string, int>("SpansData", 26),
    };

    /// <summary>
    /// Column names of one span row, matching indices 0 to 8 of GetSpansDataToWrite; Zones is a
    /// nested sub-table.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _spansDataHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("SpanIndex", 0),
      new System.Tuple<string, int>("Length", 1),
      new System.Tuple<string, int>("StartPos", 2),
      new System.Tuple<string, int>("EndPos", 3),
      new System.Tuple<string, int>("DistanceFromBegin", 4),
      new System.Tuple<string, int>("DistanceFromEnd", 5),
      new System.Tuple<string, int>("DistributionType", 6),
      new System.Tuple<string, int>("IndexInArray", 7),
      new System.Tuple<string, int>("Zones", 8),
    };

    /// <summary>
    /// Column names of one zone row. The name "BranchInWeb array", with its space, is used as-is
    /// both by GetZones and by GetZonesToWrite; its rows are not matched by header but read
    /// positionally by IsBranchInWeb.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _zoneHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("ZoneDescription", 0),
      new System.Tuple<string, int>("StirrupPositionStr", 1),
      new System.Tuple<string, int>("Length", 2),
      new System.Tuple<string, int>("Spacing", 3),
      new System.Tuple<string, int>("RealSpacing", 4),
      new System.Tuple<string, int>("StartPos", 5),
      new System.Tuple<string, int>("EndPos", 6),
      new System.Tuple<string, int>("FirstStirrupPos", 7),
      new System.Tuple<string, int>("NoOfStirrups", 8),
      new System.Tuple<string, int>("DistributionType", 9),
      new System.Tuple<string, int>("IsLengthEditable", 10),
      new System.Tuple<string, int>("IndexInArray", 11),
      new System.Tuple<string, int>("SpanIndex", 12),
      new System.Tuple<string, int>("ZoneIndex", 13),
      new System.Tuple<string, int>("BranchInWeb array", 14),
      new System.Tuple<string, int>("StirrupBranches", 15),
    };

    /// <summary>
    /// Column names of one stirrup-branch row; StirrupShapeArr is a point-array sub-table read with
    /// GetPointArr.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _branchHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("StirrupBranchIndex", 0),
      new System.Tuple<string, int>("StirrupShapeStr", 1),
      new System.Tuple<string, int>("IndexInArray", 2),
      new System.Tuple<string, int>("StirrupShapeArr", 3),
    };

    /// <summary>
    /// GetPointArrToWrite spells three of these headers as YBeg, XEnd and YEnd. GetExpectedHeaders
    /// lower-cases both the requested names and the header attributes, so those still match Ybeg,
    /// Xend and Yend here.
    /// </summary>
    private readonly List<System.Tuple<string, int>> _pointArrHeaders = new List<System.Tuple<string, int>>
    {
      new System.Tuple<string, int>("Xbeg", 0),
      new System.Tuple<string, int>("Ybeg", 1),
      new System.Tuple<string, int>("Xend", 2),
      new System.Tuple<string, int>("Yend", 3),
      new System.Tuple<string, int>("Info", 4),
      new System.Tuple<string, int>("IndexInArray", 5),
    };

    /// <summary>
    /// The material collection is kept for GetMaterial, which resolves material references by name
    /// while layers are read.
    /// </summary>
    public PracticalReinforcementDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials) : base(xmlConstants)
    {
      MaterialCollection = materials;
    }

    /// <summary>
    /// Supplies the base class with the project's reinforcement collection.
    /// </summary>
    protected override ProjectCollectionBase<PracticalReinforcement> GetProjectCollection(Project project)
    {
      return project.PracticalReinforcements;
    }

    /// <summary>
    /// Supplies the base class with the deleted-reinforcement list;
    /// CreatePracticalReinforcementElements also receives this list directly from
    /// GetContentToWrite.
    /// </summary>
    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
      return project.DeletedPracticalReinforcements;
    }

    protected override Table.Table<PracticalReinforcement> GetParamMap()
    {
      return new Table.Table<PracticalReinforcement>();
    }

    /// <summary>
    /// The table's enum-type attribute decides whether anything is read. A missing attribute, or
    /// any name other than ContainerName, leaves the project unchanged without error.
    /// </summary>
    public override void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project, DataConversionSettings converterSettings)
    {
      var containerName = tableElement.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;
      if (!string.IsNullOrEmpty(containerName) && containerName.Equals(ContainerName))
      {
        LoadPracticalReinforcements(tableElement, nameSpace, defTableElement, defFileNameSpace, project);
      }
    }

    public override XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings, DataConversionSettings convertorSettings, params string[] args)
    {
      // Reinforcements are de-duplicated by Id, keeping the first entry of each Id in collection
      // order. For example, entries with Ids 5, 7, 5 write two objects, 5 and 7. When nothing
      // remains the method returns null, so no container is produced and the deleted list is not
      // written either.
      var allReinforcements = GetProjectCollectionForWrite(project).Select(x => x.Value).GroupBy(x => x.Id).Select(x => x.First()).ToList();
      if (!allReinforcements.Any())
      {
        return null;
      }
      return CreatePracticalReinforcementElements(allReinforcements, project.DeletedPracticalReinforcements);
    }

    /// <summary>
    /// Source for material lookup by name; assigned once in the constructor.
    /// </summary>
    private ProjectCollectionBase<Material> MaterialCollection { get; set; }

    /// <summary>
    /// Each top-level row from the base GetObjects becomes one reinforcement. Bar and shear layers
    /// may appear as several elements under the same header, one per layer, so GetAllElements
    /// gathers them and SelectMany flattens the per-element arrays into one array in document
    /// order.
    /// </summary>
    private void LoadPracticalReinforcements(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace, Project project)
    {
      var expectedHeaders = GetExpectedHeaders(tableElement, nameSpace, _pradDataHeaders.Select(x => x.Item1));
      foreach (var reinfRow in GetObjects(tableElement, nameSpace, expectedHeaders))
      {
        var reinf = new PracticalReinforcement
        {
          Id = reinfRow.Id,
          Name = reinfRow.Name,
          SMin = reinfRow.GetDouble("SMin"),
          SMax = reinfRow.GetDouble("SMax"),
          Allocation = GetAllocation(reinfRow.GetElement("Reference Table"), nameSpace, project),
          ReinfBarLayers = reinfRow.GetAllElements("ReinfBarLayers").SelectMany(x => GetReinfBarLayers(x, nameSpace, project)).ToArray(),
          ShearLayers = reinfRow.GetAllElements("ShearLayers").SelectMany(x => GetShearLayers(x, nameSpace, project)).ToArray()
        };
        // The reinforcement is added only after its whole object graph has been parsed. An
        // exception in one row's nested parsing therefore leaves that row out, while rows added
        // before it stay in the collection.
        project.PracticalReinforcements.Add(reinf);
      }
    }

    /// <summary>
    /// Maps each row of one bar-layer sub-table to a ReinfBarLayer. Integer flags become true only
    /// for exactly 1, and enum columns are cast from the stored integer, so the numbers must follow
    /// the enum's own values. ToArray runs the mapping immediately, so GetMaterial's additions to
    /// project.Materials happen while the table is read rather than when the result is later
    /// enumerated.
    /// </summary>
    private IEnumerable<ReinfBarLayer> GetReinfBarLayers(XElement element, XNamespace nameSpace, Project project)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _reinfBarHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new ReinfBarLayer
      {
        Id = row.Id,
        Name = row.GetString("Name"),
        Torsional = row.GetInteger("Torsional") == 1,
        ReinfLayerType = (ReinfLayerType)row.GetInteger("ReinfLayerType"),
        LayerIndex = row.GetInteger("LayerIndex"),
        EdgeId = row.GetInteger("EdgeId"),
        Diameter = row.GetDouble("Diameter"),
        NoOfBars = row.GetInteger("NoOfBars"),
        StartPos = row.GetDouble("StartPos"),
        EndPos = row.GetDouble("EndPos"),
        Material = GetMaterial(project, row.GetReferenceName("Material")),
        Area_AS = row.GetDouble("Area_AS"),
        NoOfShearLinks = row.GetInteger("NoOfShearLinks"),
        Length = row.GetDouble("Length"),
        EdgeDistance = row.GetDouble("EdgeDistance"),
        AnchorStart = row.GetDouble("AnchorStart"),
        AnchorEnd = row.GetDouble("AnchorEnd"),
        EdgeCornerType = (EdgeCornerType)row.GetInteger("EdgeCornerType"),
        EdgeType = (EdgeType)row.GetInteger("EdgeType"),
        Stirrup = row.GetString("Stirrup"),
        IndexInArray = row.GetInteger("IndexInArray"),
        EdgeIndex = row.GetInteger("EdgeIndex"),
        ShearLayerIndexInArray = row.GetInteger("ShearLayerIndexInArray"),
        PointArr = GetPointArr(row.GetElement("PointArr"), nameSpace),
      }).ToArray();
    }

    /// <summary>
    /// Same row mapping as the bar layers, for the shear-layer columns. Detailing and Torsional
    /// follow the equals-1 rule, and SpansData descends into spans, zones and stirrup branches.
    /// </summary>
    private ShearLayer[] GetShearLayers(XElement element, XNamespace nameSpace, Project project)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _shearLayerHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new ShearLayer
      {
        Id = row.Id,
        Name = row.GetString("Name"),
        Detailing = row.GetInteger("Detailing") == 1,
        Torsional = row.GetInteger("Torsional") == 1,
        LayerIndex = row.GetInteger("LayerIndex"),
        Area_ASW = row.GetDouble("Area_ASW"),
        MandrelDiameter = row.GetDouble("MandrelDiameter"),
        ZoneMaxNo = row.GetInteger("ZoneMaxNo"),
        MinMaxSpacing = row.GetString("MinMaxSpacing"),
        MainStirrupCover = row.GetDouble("MainStirrupCover"),
        UpperStirrupCover = row.GetDouble("UpperStirrupCover"),
        LowerStirrupCover = row.GetDouble("LowerStirrupCover"),
        SideStirrupCover = row.GetDouble("SideStirrupCover"),
        DistributionType = (DistributionType)row.GetInteger("DistributionType"),
        NoOfCuts = row.GetInteger("NoOfCuts"),
        NoOfStirrups = row.GetInteger("NoOfStirrups"),
        Diameter = row.GetDouble("Diameter"),
        StartPos = row.GetDouble("StartPos"),
        EndPos = row.GetDouble("EndPos"),
        Material = GetMaterial(project, row.GetReferenceName("Material")),
        IndexInArray = row.GetInteger("IndexInArray"),
        Index = row.GetInteger("Index"),
        MemberType = row.GetInteger("MemberType"),
        CssType = row.GetInteger("CssType"),
        MinSpacing = row.GetDouble("MinSpacing"),
        MaxSpacing = row.GetDouble("MaxSpacing"),
        Layout = row.GetInteger("Layout"),
        SpansData = GetSpansData(row.GetElement("SpansData"), nameSpace),
      }).ToArray();
    }

    /// <summary>
    /// Each span row carries its zones as a nested sub-table, which GetZones reads with its own
    /// header lookup.
    /// </summary>
    private SpanData[] GetSpansData(XElement element, XNamespace nameSpace)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _spansDataHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new SpanData
      {
        Id = row.Id,
        SpanIndex = row.GetInteger("SpanIndex"),
        Length = row.GetDouble("Length"),
        StartPos = row.GetDouble("StartPos"),
        EndPos = row.GetDouble("EndPos"),
        DistanceFromBegin = row.GetDouble("DistanceFromBegin"),
        DistanceFromEnd = row.GetDouble("DistanceFromEnd"),
        DistributionType = (DistributionType)row.GetInteger("DistributionType"),
        IndexInArray = row.GetInteger("IndexInArray"),
        Zones = GetZones(row.GetElement("Zones"), nameSpace),
      }).ToArray();
    }

    /// <summary>
    /// Each zone has two nested parts: BranchInWeb array is read as plain flags without header
    /// lookup, and StirrupBranches as full rows with their own point arrays.
    /// </summary>
    private Zone[] GetZones(XElement element, XNamespace nameSpace)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _zoneHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new Zone
      {
        Id = row.Id,
        ZoneDescription = row.GetString("ZoneDescription"),
        StirrupPositionStr = row.GetString("StirrupPositionStr"),
        Length = row.GetDouble("Length"),
        Spacing = row.GetDouble("Spacing"),
        RealSpacing = row.GetDouble("RealSpacing"),
        StartPos = row.GetDouble("StartPos"),
        EndPos = row.GetDouble("EndPos"),
        FirstStirrupPos = row.GetDouble("FirstStirrupPos"),
        NoOfStirrups = row.GetInteger("NoOfStirrups"),
        DistributionType = (DistributionType)row.GetInteger("DistributionType"),
        IsLengthEditable = row.GetInteger("IsLengthEditable") == 1,
        IndexInArray = row.GetInteger("IndexInArray"),
        SpanIndex = row.GetInteger("SpanIndex"),
        ZoneIndex = row.GetInteger("ZoneIndex"),
        BranchInWebArray = GetBranchInWebArray(row.GetElement("BranchInWeb array"), nameSpace),
        StirrupBranches = GetStirrupBranches(row.GetElement("StirrupBranches"), nameSpace),
      }).ToArray();
    }

    /// <summary>
    /// StirrupShapeArr uses the point-array layout, so GetPointArr serves both bar-layer points and
    /// stirrup shapes.
    /// </summary>
    private StirrupBranch[] GetStirrupBranches(XElement element, XNamespace nameSpace)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _branchHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new StirrupBranch
      {
        Id = row.Id,
        StirrupBranchIndex = row.GetInteger("StirrupBranchIndex"),
        StirrupShapeStr = row.GetString("StirrupShapeStr"),
        IndexInArray = row.GetInteger("IndexInArray"),
        StirrupShapeArr = GetPointArr(row.GetElement("StirrupShapeArr"), nameSpace),
      }).ToArray();
    }

    /// <summary>
    /// Yields one bool per row in document order, each decided by IsBranchInWeb; a sub-table with
    /// no rows gives an empty array.
    /// </summary>
    private bool[] GetBranchInWebArray(XElement element, XNamespace nameSpace)
    {
      return XmlHelpers.GetRows(element, nameSpace, XmlConstants).Select(IsBranchInWeb).ToArray();
    }

    /// <summary>
    /// Shared by bar layers and stirrup branches. Headers are looked up per sub-table, so each
    /// element's own header block decides which column id each name maps to.
    /// </summary>
    private PointArr[] GetPointArr(XElement element, XNamespace nameSpace)
    {
      var expectedHeaders = GetExpectedHeaders(element, nameSpace, _pointArrHeaders.Select(x => x.Item1));
      return XmlHelpers.GetRowObjects(element, nameSpace, expectedHeaders, XmlConstants).Select(row => new PointArr()
      {
        Id = row.Id,
        XBeg = row.GetDouble("Xbeg"),
        YBeg = row.GetDouble("Ybeg"),
        XEnd = row.GetDouble("Xend"),
        YEnd = row.GetDouble("Yend"),
        Info = row.GetString("Info"),
        IndexInArray = row.GetInteger("IndexInArray"),
      }).ToArray();
    }

    /// <summary>
    /// Resolves the member a reinforcement belongs to from its Reference Table sub-table. The
    /// header whose enum type is Member Name gives the column index; each row's value in that
    /// column is matched against the keys of project.Members. The first row that hits a member
    /// produces an Allocation of type Member, and with no hit the result is null.
    /// </summary>
    private Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Allocation GetAllocation(XElement element, XNamespace nameSpace, Project project)
    {
      var allItems = XmlHelpers.GetRows(element, nameSpace, XmlConstants);
      // With no rows the header list is empty, refProp stays null and the default index below
      // applies.
      var obj = allItems.FirstOrDefault()?.Headers ?? new List<XElement>(); //first Data row contains all data of headers
      var refProp = obj.FirstOrDefault(x => x.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value.Equals("Member Name") ?? false);
      // Example: a header element whose local name is h3 gives "3" once the h is removed, so the
      // index is 3. Without a Member Name header the index falls back to 3, the index at which
      // AddParameters writes Member Name.
      var refIndex = int.Parse(refProp?.Name.LocalName.Replace("h", "") ?? "3");

      //find row with paramId == refIndex and with its value get PRAD member with name = refValue 
      var resWithRef = allItems.Select(row => new {row, refValue = row.Elements.FirstOrDefault(x => x.Name.LocalName.Equals($"p{refIndex}"))?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0"}).Select(x => new {x, refMember = project.Members.FirstOrDefault(y => y.Key.Equals(x.refValue))}).ToList();
      // Rows whose lookup finds no member carry a null Value and are dropped by this filter. A row
      // lacking the column is looked up with the placeholder key "0".
      var res = resWithRef.Where(b => b.refMember.Value != null).Select(b => new Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Allocation {ReferenceType = typeof(Member), Id = b.refMember.Value.Id, Name = b.refMember.Value.Name}).FirstOrDefault();
      return res;
    }
    /// <summary>
    /// Looks the name up in the constructor-supplied collection. When a material is found, it is
    /// also added to project.Materials, so the loaded project carries each material its layers
    /// resolve to. An unknown name returns null and adds nothing.
    /// </summary>
    private Material GetMaterial(Project project, string materialName)
    {
      var material = MaterialCollection.FirstOrDefaultWithKey(materialName);
      if (material != null)
      {
        project.Materials.Add(material);
      }
      return material;
    }

    /// <summary>
    /// Builds a map from each requested header name to the column ids that carry it. Only a header
    /// block that is a direct child of the given element counts, so header blocks of nested
    /// sub-tables further down are not taken for this level's. A missing header block gives an
    /// empty map.
    /// </summary>
    private Dictionary<string, int[]> GetExpectedHeaders(XContainer tableElement, XNamespace nameSpace, IEnumerable<string> headers)
    {
      var result = new Dictionary<string, int[]>();
      var headersElement = tableElement.Descendants(nameSpace + XmlConstants.HeaderElement).FirstOrDefault(x => x.Parent != null && x.Parent.Equals(tableElement));
      if (headersElement == null)
      {
        return result;
      }
      // Header children are keyed by their t attribute in lower case, with the id taken from the
      // child's name minus h. For example, a child h5 with t="diameter" gives "diameter" → [5]; a
      // name repeated in the block collects several ids.
      var allHeaders = headersElement.Descendants().ToList().Select(x => new
      {
        key = x.Attributes("t").FirstOrDefault()?.Value.ToLowerInvariant(),
        Id = int.Parse(x.Name.LocalName.Replace("h", ""))
      }).GroupBy(y => y.key).ToDictionary(t => t.Key, t => t.Select(h => h.Id).ToArray());

      // Requested names absent from the block are left out, and present ones are stored under the
      // caller's spelling. A request for "Diameter" thus returns "Diameter" → [5], the key later
      // row lookups use.
      foreach (var header in headers)
      {
        var key = header.ToLowerInvariant();
        if (allHeaders.ContainsKey(key))
        {
          result.Add(header, allHeaders[key]);
        }
      }
      return result;
    }

    /// <summary>
    /// Builds, in order, the container, the table, its header block, one object per reinforcement
    /// and then the deleted entries. The header block lists the same five names as _pradDataHeaders
    /// at indices 0 to 4.
    /// </summary>
    private XElement CreatePracticalReinforcementElements(IEnumerable<PracticalReinforcement> reinforcements, MemberIdNamePairCollection deletedReinforcements)
    {
      var element = new XElement(XmlConstants.ContainerElement, new XAttribute(XmlConstants.IdElement, ContainerGuid), new XAttribute(XmlConstants.EnumTypeElement, ContainerName));
      // The table carries a fixed id of its own, distinct from ContainerGuid, and the table name
      // "Reinforcement data".
      var practicalReinforcementElement = new XElement(XmlConstants.TableElement, new XAttribute(XmlConstants.IdElement, "BBC6CB84-8FEF-40C9-8CF0-1502DE06CBC5"), new XAttribute(XmlConstants.EnumTypeElement, ContainerName), new XAttribute(XmlConstants.TableNameAttribute, "Reinforcement data"));
      //Headers
      var headerWrapperElement = new XElement(XmlConstants.HeaderElement);
      headerWrapperElement.Add(new XElement($"{XmlConstants.HeaderElement}0", new XAttribute(XmlConstants.EnumTypeElement, "Reference Table")));
      headerWrapperElement.Add(new XElement($"{XmlConstants.HeaderElement}1", new XAttribute(XmlConstants.EnumTypeElement, "SMax")));
      headerWrapperElement.Add(new XElement($"{XmlConstants.HeaderElement}2", new XAttribute(XmlConstants.EnumTypeElement, "SMin")));
      headerWrapperElement.Add(new XElement($"{XmlConstants.HeaderElement}3", new XAttribute(XmlConstants.EnumTypeElement, "ReinfBarLayers")));
      headerWrapperElement.Add(new XElement($"{XmlConstants.HeaderElement}4", new XAttribute(XmlConstants.EnumTypeElement, "ShearLayers")));
      practicalReinforcementElement.Add(headerWrapperElement);
      foreach (var reinf in reinforcements)
      {
        // Each reinforcement becomes one object element identified by its Id and Name attributes,
        // with its parameters nested inside.
        var parametersElement = new XElement(XmlConstants.ObjElement);
        parametersElement.SetAttributeValue(XmlConstants.IdElement, reinf.Id);
        parametersElement.SetAttributeValue(XmlConstants.NameElement, reinf.Name);
        AddParameters(parametersElement, reinf);
        practicalReinforcementElement.Add(parametersElement);
      }

      // Deleted entries follow all objects inside the same table element.
      AddDeletedList(deletedReinforcements, practicalReinforcementElement);
      element.Add(practicalReinforcementElement);
      return element;
    }

    /// <summary>
    /// Writes one deleted-object element per id/name pair in list order; nothing is written when
    /// the collection is null.
    /// </summary>
    private void AddDeletedList(MemberIdNamePairCollection deletedMembers, XContainer xElement)
    {
      if (deletedMembers == null)
      {
        return;
      }
      foreach (var delMemPair in deletedMembers.MemberIdNamePairList)
      {
        xElement.Add(new XElement(XmlConstants.DeletedObjElement,
          new XAttribute(XmlConstants.IdElement, delMemPair.MemberId),
          new XAttribute(XmlConstants.NameElement, delMemPair.MemberName)));
      }
    }

    /// <summary>
    /// Writes parameter indices 0 to 4 of one reinforcement, matching the table's header block.
    /// Index 0 is a one-row Reference Table naming the member type with fixed strings and the
    /// allocated member's id and name, which GetAllocation reads back through the Member Name
    /// column.
    /// </summary>
    private void AddParameters(XElement xObj, PracticalReinforcement reinf)
    {
      var paramElement0 = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, 0));
      paramElement0.Add(GetValueParam(0, "Member Type", "{ECB5D684-7357-11D4-9F6C-00104BC3B443}"));
      paramElement0.Add(GetValueParam(1, "Member Type Name", "EP_DSG_Elements.EP_Beam.1"));
      // A reinforcement loaded without a resolvable member is written without member id and name
      // values.
      paramElement0.Add(GetValueParam(2, "Member Id", reinf.Allocation?.Id));
      paramElement0.Add(GetValueParam(3, "Member Name", reinf.Allocation?.Name));
      xObj.Add(GetSubTableElement(0, "Reference Table", new[] { paramElement0 }));

      xObj.Add(GetValueParam(1, "SMax", reinf.SMax));
      xObj.Add(GetValueParam(2, "SMin", reinf.SMin));
      
      // This counter is captured by the lambda below. ForEach runs eagerly, so the bar-layer
      // sub-tables get ids 0, 1, 2 in layer order, and resetting it to 0 restarts the count for
      // the shear layers.
      int id = 0;
      GetReinfBarLayersToWrite(reinf).ToList().ForEach(x => xObj.Add(GetSubTableElement(3, "ReinfBarLayers", new[] { x },id++)));
      id = 0;
      // As with the bar layers, each shear layer is written in its own sub-table and the reader
      // gathers them back with GetAllElements.
      GetShearLayersToWrite(reinf).ToList().ForEach(x => xObj.Add(GetSubTableElement(4, "ShearLayers", new[] { x },id++)));
    }

    /// <summary>
    /// Builds one row per bar layer, with the row id equal to the layer's position: the third layer
    /// gets id 2. AddParameters then wraps each row in its own sub-table. Booleans are written as 1
    /// or 0 so the reader's equals-1 test restores them.
    /// </summary>
    private XElement[] GetReinfBarLayersToWrite(PracticalReinforcement reinf)
    {
      return reinf.ReinfBarLayers.Select((x, i) =>
      {
        var layerElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        layerElement.Add(GetValueParam(0, "Name", x.Name));
        layerElement.Add(GetValueParam(1, "Torsional", x.Torsional ? 1 : 0));
        layerElement.Add(GetEnumParam<ReinfLayerType>(2, "ReinfLayerType", x.ReinfLayerType));
        layerElement.Add(GetValueParam(3, "LayerIndex", x.LayerIndex));
        layerElement.Add(GetValueParam(4, "EdgeId", x.EdgeId));
        layerElement.Add(GetValueParam(5, "Diameter", x.Diameter));
        layerElement.Add(GetValueParam(6, "NoOfBars", x.NoOfBars));
        layerElement.Add(GetValueParam(7, "StartPos", x.StartPos));
        layerElement.Add(GetValueParam(8, "EndPos", x.EndPos));

        // With no material, index 9 is left out entirely. Each bar-layer sub-table holds a single
        // row, so its header block then has no Material entry either.
        if (x.Material != null)
        {
          layerElement.Add(GetReferenceParam(9, "Material", x.Material));
        }
        layerElement.Add(GetValueParam(10, "Area_AS", x.Area_AS));
        layerElement.Add(GetValueParam(11, "NoOfShearLinks", x.NoOfShearLinks));
        layerElement.Add(GetValueParam(12, "Length", x.Length));
        layerElement.Add(GetValueParam(13, "EdgeDistance", x.EdgeDistance));
        layerElement.Add(GetValueParam(14, "AnchorStart", x.AnchorStart));
        layerElement.Add(GetValueParam(15, "AnchorEnd", x.AnchorEnd));
        layerElement.Add(GetEnumParam<EdgeCornerType>( 16, "EdgeCornerType", x.EdgeCornerType));
        layerElement.Add(GetEnumParam<EdgeType>( 17, "EdgeType", x.EdgeType));
        layerElement.Add(GetValueParam(18, "Stirrup", x.Stirrup));
        layerElement.Add(GetValueParam(19, "IndexInArray", x.IndexInArray));
        layerElement.Add(GetValueParam(20, "EdgeIndex", x.EdgeIndex));
        layerElement.Add(GetValueParam(21, "ShearLayerIndexInArray", x.ShearLayerIndexInArray));
        layerElement.Add(GetSubTableElement(22, "PointArr", GetPointArrToWrite(x.PointArr)));
        return layerElement;
      }).ToArray();
    }
    /// <summary>
    /// Shared by bar-layer points and stirrup shapes. Each row's id is its position in the
    /// sequence, and the parameters use indices 0 to 5.
    /// </summary>
    private XElement[] GetPointArrToWrite(IEnumerable<PointArr> pointArrays)
    {
      return pointArrays.Select((x, i) =>
      {
        var pointArrayElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        pointArrayElement.Add(GetValueParam(0, "Xbeg", x.XBeg));
        pointArrayElement.Add(GetValueParam(1, "YBeg", x.YBeg));
        pointArrayElement.Add(GetValueParam(2, "XEnd", x.XEnd));
        pointArrayElement.Add(GetValueParam(3, "YEnd", x.YEnd));
        pointArrayElement.Add(GetValueParam(4, "Info", x.Info));
        pointArrayElement.Add(GetValueParam(5, "IndexInArray", x.IndexInArray));
        return pointArrayElement;
      }).ToArray();
    }

    /// <summary>
    /// Follows the bar-layer pattern for indices 0 to 26. Detailing and Torsional are written as 1
    /// or 0, and Material at index 18 is omitted when null; the other parameters keep their indices
    /// because each one carries its own.
    /// </summary>
    private XElement[] GetShearLayersToWrite(PracticalReinforcement reinf)
    {
      return reinf.ShearLayers.Select((x, i) =>
      {
        var layerElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        layerElement.Add(GetValueParam(0, "Name", x.Name));
        layerElement.Add(GetValueParam(1, "Detailing", x.Detailing ? 1 : 0));
        layerElement.Add(GetValueParam(2, "Torsional", x.Torsional ? 1 : 0));
        layerElement.Add(GetValueParam(3, "LayerIndex", x.LayerIndex));
        layerElement.Add(GetValueParam(4, "Area_ASW", x.Area_ASW));
        layerElement.Add(GetValueParam(5, "MandrelDiameter", x.MandrelDiameter));
        layerElement.Add(GetValueParam(6, "ZoneMaxNo", x.ZoneMaxNo));
        layerElement.Add(GetValueParam(7, "MinMaxSpacing", x.MinMaxSpacing));
        layerElement.Add(GetValueParam(8, "MainStirrupCover", x.MainStirrupCover));
        layerElement.Add(GetValueParam(9, "UpperStirrupCover", x.UpperStirrupCover));
        layerElement.Add(GetValueParam(10, "LowerStirrupCover", x.LowerStirrupCover));
        layerElement.Add(GetValueParam(11, "SideStirrupCover", x.SideStirrupCover));
        layerElement.Add(GetEnumParam<DistributionType>( 12, "DistributionType", x.DistributionType));
        layerElement.Add(GetValueParam(13, "NoOfCuts", x.NoOfCuts));
        layerElement.Add(GetValueParam(14, "NoOfStirrups", x.NoOfStirrups));
        layerElement.Add(GetValueParam(15, "Diameter", x.Diameter));
        layerElement.Add(GetValueParam(16, "StartPos", x.StartPos));
        layerElement.Add(GetValueParam(17, "EndPos", x.EndPos));
        
        if (x.Material != null)
        {
          layerElement.Add(GetReferenceParam(18, "Material", x.Material));
        }
        layerElement.Add(GetValueParam(19, "IndexInArray", x.IndexInArray));
        layerElement.Add(GetValueParam(20, "Index", x.Index));
        layerElement.Add(GetValueParam(21, "MemberType", x.MemberType));
        layerElement.Add(GetValueParam(22, "CssType", x.CssType));
        layerElement.Add(GetValueParam(23, "MinSpacing", x.MinSpacing));
        layerElement.Add(GetValueParam(24, "MaxSpacing", x.MaxSpacing));
        layerElement.Add(GetValueParam(25, "Layout", x.Layout));

        // SpansData nests spans, which nest zones, which nest branch flags and stirrup branches,
        // so one shear layer can carry several levels of sub-tables.
        layerElement.Add(GetSubTableElement(26, "SpansData", GetSpansDataToWrite(x.SpansData)));
        
        return layerElement;
      }).ToArray();
    }
    /// <summary>
    /// Writes one row per span, with the row id equal to its position; zones go into the sub-table
    /// at index 8.
    /// </summary>
    private XElement[] GetSpansDataToWrite(IEnumerable<SpanData> spansData)
    {
      return spansData.Select((x, i) =>
      {
        var spanDataElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        spanDataElement.Add(GetValueParam(0, "SpanIndex", x.SpanIndex));
        spanDataElement.Add(GetValueParam(1, "Length", x.Length));
        spanDataElement.Add(GetValueParam(2, "StartPos", x.StartPos));
        spanDataElement.Add(GetValueParam(3, "EndPos", x.EndPos));
        spanDataElement.Add(GetValueParam(4, "DistanceFromBegin", x.DistanceFromBegin));
        spanDataElement.Add(GetValueParam(5, "DistanceFromEnd", x.DistanceFromEnd));
        spanDataElement.Add(GetEnumParam<DistributionType>( 6, "DistributionType", x.DistributionType));
        spanDataElement.Add(GetValueParam(7, "IndexInArray", x.IndexInArray));

        spanDataElement.Add(GetSubTableElement(8, "Zones", GetZonesToWrite(x.Zones)));

        return spanDataElement;
      }).ToArray();
    }
    /// <summary>
    /// Writes each zone's scalar fields at indices 0 to 13, then two sub-tables: the web-branch
    /// flags at 14 and the stirrup branches at 15.
    /// </summary>
    private XElement[] GetZonesToWrite(Zone[] zones)
    {
      return zones.Select((x, i) =>
      {
        var zoneElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        zoneElement.Add(GetValueParam(0, "ZoneDescription", x.ZoneDescription));
        zoneElement.Add(GetValueParam(1, "StirrupPositionStr", x.StirrupPositionStr));
        zoneElement.Add(GetValueParam(2, "Length", x.Length));
        zoneElement.Add(GetValueParam(3, "Spacing", x.Spacing));
        zoneElement.Add(GetValueParam(4, "RealSpacing", x.RealSpacing));
        zoneElement.Add(GetValueParam(5, "StartPos", x.StartPos));
        zoneElement.Add(GetValueParam(6, "EndPos", x.EndPos));
        zoneElement.Add(GetValueParam(7, "FirstStirrupPos", x.FirstStirrupPos));
        zoneElement.Add(GetValueParam(8, "NoOfStirrups", x.NoOfStirrups));
        zoneElement.Add(GetEnumParam<DistributionType>( 9, "DistributionType", x.DistributionType));
        zoneElement.Add(GetValueParam(10, "IsLengthEditable", x.IsLengthEditable ? 1 : 0));
        zoneElement.Add(GetValueParam(11, "IndexInArray", x.IndexInArray));
        zoneElement.Add(GetValueParam(12, "SpanIndex", x.SpanIndex));
        zoneElement.Add(GetValueParam(13, "ZoneIndex", x.ZoneIndex));

        // Each flag becomes a one-parameter row. For example, [true, false] gives rows 0 and 1
        // with values 1 and 0, and IsBranchInWeb reads the first parameter of each row back as a
        // flag.
        zoneElement.Add(GetSubTableElement(14, "BranchInWeb array", x.BranchInWebArray.Select((b, index) =>
        {
          var branchElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, index));
          branchElement.Add(GetValueParam(0, "BranchInWeb", b ? 1 : 0));
          return branchElement;
        }).ToArray()));

        zoneElement.Add(GetSubTableElement(15, "StirrupBranches", GetStirrupBranchesToWrite(x.StirrupBranches)));

        return zoneElement;
      }).ToArray();
    }
    /// <summary>
    /// StirrupShapeArr is written with the same point-array writer used for bar layers, matching
    /// GetPointArr on the reading side.
    /// </summary>
    private XElement[] GetStirrupBranchesToWrite(IEnumerable<StirrupBranch> stirrupBranches)
    {
      return stirrupBranches.Select((x, i) =>
      {
        var stirBranchElement = new XElement(XmlConstants.RowElement, new XAttribute(XmlConstants.IdElement, i));
        stirBranchElement.Add(GetValueParam(0, "StirrupBranchIndex", x.StirrupBranchIndex));
        stirBranchElement.Add(GetValueParam(1, "StirrupShapeStr", x.StirrupShapeStr));
        stirBranchElement.Add(GetValueParam(2, "IndexInArray", x.IndexInArray));
        stirBranchElement.Add(GetSubTableElement(3, "StirrupShapeArr", GetPointArrToWrite(x.StirrupShapeArr)));
        return stirBranchElement;
      }).ToArray();
    }

    /// <summary>
    /// Wraps rows as a sub-table parameter holding the parameter name, an optional ordinal id, a
    /// header block and then the rows. The id is passed only for the ReinfBarLayers and ShearLayers
    /// sub-tables, where several sub-tables share one parameter index.
    /// </summary>
    private XElement GetSubTableElement(int paramId, string paramName, XElement[] rows, int? id = null)
    {
      var parameterElement = new XElement($"{XmlConstants.ParamElement}{paramId}");
      parameterElement.SetAttributeValue(XmlConstants.HeaderElement, paramName);
      if (id.HasValue)
      {
        parameterElement.SetAttributeValue(XmlConstants.XElement, id.Value);
      }
      // Header entries are built from the direct children of the first row only, so every row
      // passed here must share that row's parameter layout. An empty rows array yields an empty
      // header set, which matters for layers with no points, spans, zones or branches.
      var headers = rows.Take(1).SelectMany(r => r.Descendants().Where(x => x.Parent == r)).Select(x => new
      {
        index = x.Name.LocalName.Replace("p", ""),
        header = x.Attributes("h").FirstOrDefault()?.Value
      }).ToList();

      var headerElement = new XElement(XmlConstants.HeaderElement);
      // Each header's index is the row child's local name with every p removed, and its enum type
      // is the child's h attribute. For example, a child named p14 whose h is "BranchInWeb array"
      // gives a header entry ending in 14 with that enum type.
      headers.ForEach(x => headerElement.Add(new XElement(XmlConstants.HeaderElement+x.index, new XAttribute(XmlConstants.EnumTypeElement, x.header))));
      parameterElement.Add(headerElement);

      foreach (var row in rows)
      {
        parameterElement.Add(row);
      }
      return parameterElement;
    }
    /// <summary>
    /// Writes one scalar parameter as an element named after its index, carrying name and value
    /// attributes. SetAttributeValue removes the attribute when given null, so a null string leaves
    /// no value attribute.
    /// </summary>
    private XElement GetValueParam(int paramId, string paramName, Object value)
    {
      var parameterElement = new XElement($"{XmlConstants.ParamElement}{paramId}");
      parameterElement.SetAttributeValue(XmlConstants.HeaderElement, paramName);
      parameterElement.SetAttributeValue(XmlConstants.ValueElement, value);
      return parameterElement;
    }
    /// <summary>
    /// Writes a reference as the target's Id and Name instead of a value. A null target returns
    /// null, which XContainer.Add ignores.
    /// </summary>
    private XElement GetReferenceParam(int paramId, string paramName, ProjectObjectBase value)
    {
      if (value != null)
      {
        var parameterElement = new XElement($"{XmlConstants.ParamElement}{paramId}");
        parameterElement.SetAttributeValue(XmlConstants.HeaderElement, paramName);
        parameterElement.SetAttributeValue(XmlConstants.ReferenceIdElement, value.Id);
        parameterElement.SetAttributeValue(XmlConstants.ReferenceNameElement, value.Name);
        
        return parameterElement;
      }
      return null;
    }
    /// <summary>
    /// Stores the enum both as its integer value and as the name from OwnName; the load methods
    /// cast the integer back to the enum type.
    /// </summary>
    private XElement GetEnumParam<T>(int paramId, string paramName, Object value)
    {
      var parameterElement = new XElement($"{XmlConstants.ParamElement}{paramId}");
      parameterElement.SetAttributeValue(XmlConstants.HeaderElement, paramName);
      parameterElement.SetAttributeValue(XmlConstants.ValueElement, (int)value);
      parameterElement.SetAttributeValue(XmlConstants.EnumTypeElement, ((Enum)value).OwnName());
      return parameterElement;
    }

    /// <summary>
    /// Reads the value of the row's first element. A row with no elements or no value attribute
    /// counts as 0, i.e. false, and only exactly 1 gives true.
    /// </summary>
    private bool IsBranchInWeb(Row x)
    {
      var value = x.Elements.FirstOrDefault()?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value ?? "0";
      
      return int.Parse(value) == 1;
    }
  }
}
