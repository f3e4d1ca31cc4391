/*
 * Maps free area loads to and from a parameter table by fixed column indices, and plugs into
 * DefinitionsBase through the overridden hooks. GetAreaLoadFreeParamMap pairs each column with a
 * getter and a setter, and IsValidObject and CreateInstance tie the table to AreaLoadFree.
 * Geometry goes through a nested sub-table: GetGeometryTable builds one row per head node and
 * SetGeometry turns incoming rows back into nodes. Writing takes only AreaLoadFree entries from
 * the shared AreaLoads collection, and the load case is looked up by name among the project's load
 * cases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using Enums = Ralnelix.Structural.ModelData.Enums;
  internal class AreaLoadFreeDefinitions : DefinitionsBase<AreaLoadBase>
  {
    protected override string ContainerGuid { get; } = "{3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8}";

    /// <summary>
    /// Also used as both TableName and ContainerName in the param map, so changing it changes all
    /// three.
    /// </summary>
    protected override string ContainerName { get; } = "DataAddLoad.EP_SurfaceForceFree.1";

    public AreaLoadFreeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
    {
    }

    protected override ProjectCollectionBase<AreaLoadBase> GetProjectCollection(Project project)
    {
      // The collection is shared with other area load kinds, which is why writing filters by type
      // and the table checks IsValidObject.
      return project.AreaLoads;
    }

    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
      // Free area loads supply no deleted-items collection, so null is returned.
      return null;
    }

    protected override Table<AreaLoadBase> GetParamMap()
    {
      return GetAreaLoadFreeParamMap();
    }

    private Table<AreaLoadBase> GetAreaLoadFreeParamMap()
    {
      // The first argument of each ParamDefinition is its column index. Columns 4, 6 and 7 read
      // through `as AreaLoadFree`, so a load of another kind gives null for them. Column 10 nests
      // the geometry sub-table.
      return new Table<AreaLoadBase>
      {
        TableGuid = "5534D293-EEC9-4C20-A175-DA0919E27053",
        Name = "Area load free",
        TableName = ContainerName,
        ContainerName = ContainerName,
        ContainerGuid = ContainerGuid,
        IsValidObject = pObj => pObj is AreaLoadFree,
        CreateInstance = () => new AreaLoadFree(),
        Params = new List<ParamDefinition<AreaLoadBase>>
        {
          new ParamDefinition<AreaLoadBase>(
            0,
            "Load case",
            ParamType.Reference,
            pObj => ((LoadBase) pObj)?.LoadCase,
            (project, pObj, val) => SetLoadCase(project, pObj, val)),
          new ParamDefinition<AreaLoadBase>(
            1,
            "Name",
            ParamType.String,
            pObj => pObj?.Name,
            (project, pObj, val) => pObj.Name = val.ToString()),
          new ParamDefinition<AreaLoadBase>(
            2,
            "Direction",
            ParamType.Enum,
            pObj => ((LoadBase) pObj)?.Direction,
            (project, pObj, val) => ((LoadBase) pObj).Direction = (Enums.PointLoadDirection) val),
          new ParamDefinition<AreaLoadBase>(
            3,
            "Type",
            ParamType.Enum,
            pObj => ((LoadBase) pObj)?.LoadType,
            (project, pObj, val) => ((LoadBase) pObj).LoadType    = (Enums.BaseLoadType) val),
          new ParamDefinition<AreaLoadBase>(
            4,
            "Distribution",
            ParamType.Enum,
            pObj => (pObj as AreaLoadFree)?.Distribution,
            (project, pObj, val) => (pObj as AreaLoadFree).Distribution = (Enums.AreaLoadDistribution) val),
          new ParamDefinition<AreaLoadBase>(
            5,
            "q",
            ParamType.Real,
            pObj => ((LoadBase) pObj)?.MagnitudeAtStart,
            (project, pObj, val) => ((LoadBase) pObj).MagnitudeAtStart = (double) val),
          new ParamDefinition<AreaLoadBase>(
            6,
            "Validity",
            ParamType.Enum,
            pObj => (pObj as AreaLoadFree)?.Validity,
            (project, pObj, val) => (pObj as AreaLoadFree).Validity = (Enums.LoadValidity) val),
          new ParamDefinition<AreaLoadBase>(
            7,
            "Select",
            ParamType.Enum,
            pObj => (pObj as AreaLoadFree)?.Select,
            (project, pObj, val) => (pObj as AreaLoadFree).Select = (Enums.PointLoadFreeSelect) val),
          new ParamDefinition<AreaLoadBase>(
            8,
            "System",
            ParamType.Enum,
            pObj => pObj?.System,
            (project, pObj, val) => pObj.System = (Enums.PointLoadSystem) val),
          new ParamDefinition<AreaLoadBase>(
            9,
            "Location",
            ParamType.Enum,
            pObj => pObj?.Location,
            (project, pObj, val) => pObj.Location = (Enums.LineLoadLocation) val),
          new ParamDefinition<AreaLoadBase>(
            10,
            "Table of geometry",
            ParamType.SubTable,
            GetGeometryTable,
            SetGeometry)
        }
      };
    }

    /// <summary>
    /// Expects a Dictionary of row key to column list; any other value, null or an empty dictionary
    /// returns with HeadNodes unchanged. Each entry appends one node and existing nodes are not
    /// cleared, so two calls with the same rows leave each node twice.
    /// </summary>
    private void SetGeometry(Project arg1, AreaLoadBase areaLoadFree, object val)
    {
      var dic = val as Dictionary<int, List<Parameter>>;
      if (dic == null || !dic.Any()) return;

      foreach (KeyValuePair<int, List<Parameter>> keyValuePair in dic)
      {
        var columns = keyValuePair.Value;
        // Row keys become node ids and "N-" names, so a key of 3 gives node 3 named "N-3". Columns
        // 1 to 3 hold X, Y and Z; column 0 (the node label) and any later columns are not read
        // back. double.Parse uses the invariant culture and throws on text it cannot parse.
        var node = new Node(
          keyValuePair.Key,
          "N-" + keyValuePair.Key,
          double.Parse(columns[1].Value.ToString(), CultureInfo.InvariantCulture),
          double.Parse(columns[2].Value.ToString(), CultureInfo.InvariantCulture),
          double.Parse(columns[3].Value.ToString(), CultureInfo.InvariantCulture)
        );

        ((AreaLoadFree)areaLoadFree)?.HeadNodes.Add(node);
      }
    }

    /// <summary>
    /// Builds one read-only row per head node (every setter is null) in HeadNodes order. Row Id is
    /// the position in that list, not the node's own id, so three nodes give rows 0, 1 and 2.
    /// Column 0 is always "Head" and column 7 always "Line"; columns 4 to 6 are not written.
    /// </summary>
    private object GetGeometryTable(AreaLoadBase areaLoadFree)
    {
      var rows = new List<Row<AreaLoadBase>>();
      var id   = 0;
      // A load that is not AreaLoadFree has no geometry here, so it yields a sub-table with no
      // rows.
      var       geometry = (areaLoadFree as AreaLoadFree)?.HeadNodes;
      if (geometry != null)
        foreach (var node in geometry)
          rows.Add(new Row<AreaLoadBase>
          {
            Id = id++,
            Params = new List<ParamDefinition<AreaLoadBase>>
            {
              new ParamDefinition<AreaLoadBase>(0, "Node",    ParamType.String, pObj => "Head", null),
              new ParamDefinition<AreaLoadBase>(1, "Coord X", ParamType.Real,   pObj => ((Node)node).X, null),
              new ParamDefinition<AreaLoadBase>(2, "Coord Y", ParamType.Real,   pObj => ((Node)node).Y, null),
              new ParamDefinition<AreaLoadBase>(3, "Coord Z", ParamType.Real,   pObj => ((Node)node).Z, null),
              new ParamDefinition<AreaLoadBase>(7, "Edge",    ParamType.String, pObj => "Line", null)
            }
          });

      // Returned even with no rows, so the caller always gets a SubTable.
      return new SubTable<AreaLoadBase>
      {
        Rows = rows
      };
    }

    /// <summary>
    /// The value's text form is the name matched against the project's load cases by
    /// FirstOrDefaultWithName.
    /// </summary>
    private void SetLoadCase(Project project, AreaLoadBase areaLoadFree, object val)
    {
      ((LoadBase)areaLoadFree).LoadCase = project.LoadCases.FirstOrDefaultWithName( val.ToString());
    }

    protected override IEnumerable<KeyValuePair<string, AreaLoadBase>> GetProjectCollectionForWrite(Project project)
    {
      // Filters by runtime type and keeps each entry's original key from AreaLoads.
      return from x in project.AreaLoads where x.Value is AreaLoadFree select x;
    }
  }
}
