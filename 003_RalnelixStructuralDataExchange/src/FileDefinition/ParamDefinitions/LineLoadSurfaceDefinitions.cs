/*
 * Maps line loads on the edges of 2D members to and from one exchange-file table, for the shared
 * definitions base that reads and writes it. The project's line-load collection is used for
 * reading, but only LineLoadMember2d entries are handed over for writing. Each parameter pairs a
 * column index and type with a getter and a setter. Member references and load cases are resolved
 * by name against the project while setting values, and ObjectCreated then adjusts each newly read
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
  /// <summary>
  /// The table works on LineLoadBase but creates and accepts only LineLoadMember2d, so the casts in
  /// the setters below rely on that.
  /// </summary>
  internal class LineLoadSurfaceDefinitions : DefinitionsBase<LineLoadBase>
  {
    protected override string ContainerName { get; } = "DataAddLoad.EP_LineForceSurface.1";
    protected override string ContainerGuid { get; } = "{BC16B3C8-F464-11D4-94D3-000000000000}";

    public LineLoadSurfaceDefinitions(IXmlConstants xmlConstants)
        :base(xmlConstants)
    {
    }

    protected override ProjectCollectionBase<LineLoadBase> GetProjectCollection(Project project)
    {
        return project.LineLoads;
    }

    /// <summary>
    /// This filters the shared LineLoads collection so that other kinds of line load in it are not
    /// written to this table.
    /// </summary>
    protected override IEnumerable<KeyValuePair<string, LineLoadBase>> GetProjectCollectionForWrite(Project project)
    {
        return project.LineLoads.Where(x => x.Value is LineLoadMember2d);
    }

    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
        return null;
    }

    protected override Table<LineLoadBase> GetParamMap()
    {
      return GetLineLoadSurfaceParamMap();
    }

    /// <summary>
    /// Parameters are identified by their index, so changing an index changes which file column a
    /// value binds to. The casts to LineLoadMember2d in the getters use "as" and give null for
    /// other types. The setters that cast assume the object came from CreateInstance.
    /// </summary>
    private Table<LineLoadBase> GetLineLoadSurfaceParamMap()
    {
      return new Table<LineLoadBase>
      {
        TableGuid = "A937A721-0D2F-418D-9572-37192B826088",
        Name = "Line forces on 2D member edge",
        TableName = ContainerName,
        ContainerName = ContainerName,
        ContainerGuid = ContainerGuid,
        IsValidObject = x => x is LineLoadMember2d,
        CreateInstance = () => new LineLoadMember2d(),
        Params = new List<ParamDefinition<LineLoadBase>>
        {
            new ParamDefinition<LineLoadBase>(0, "Reference Table", ParamType.SubTable,
                                              pObj =>
                                              GeneralDefinitions.Get2DMemberReferenceTable<LineLoadBase>((pObj as LineLoadMember2d)?.Member2dId, (pObj as LineLoadMember2d)?.Member2dName),
                                              SetParentMember),
            new ParamDefinition<LineLoadBase>(1, "Load Case", ParamType.Reference, pObj => pObj?.LoadCase, SetLoadCase),
            new ParamDefinition<LineLoadBase>(2, "Name", ParamType.String,pObj => pObj?.Name, (project, pObj, val) => pObj.Name =  val.ToString()),
            new ParamDefinition<LineLoadBase>(3, "Direction", ParamType.Enum, pObj => pObj?.Direction, (project, pObj, val) => pObj.Direction = (PointLoadDirection)val),
            new ParamDefinition<LineLoadBase>(4, "Type", ParamType.Enum, pObj => pObj?.LoadType, (project, pObj, val) => pObj.LoadType = (BaseLoadType)val),
            new ParamDefinition<LineLoadBase>(5, "Distribution", ParamType.Enum, pObj => pObj?.Distribution, (project, pObj, val) => pObj.Distribution = (LineLoadDistribution)val),
            new ParamDefinition<LineLoadBase>(6, "Value - P@1", ParamType.Real, pObj => pObj?.MagnitudeAtStart, (project, pObj, val) => pObj.MagnitudeAtStart = (double)val),
            new ParamDefinition<LineLoadBase>(7, "Value - P@2", ParamType.Real, pObj => pObj?.MagnitudeAtEnd, (project, pObj, val) => pObj.MagnitudeAtEnd = (double)val),
            new ParamDefinition<LineLoadBase>(8, "System", ParamType.Enum, pObj => (pObj as LineLoadMember2d)?.System, (project, pObj, val) => (pObj as LineLoadMember2d).System = (PointLoadSystem)val),
            new ParamDefinition<LineLoadBase>(10, "Location", ParamType.Enum, pObj => pObj?.Location, (project, pObj, val) => pObj.Location = (LineLoadLocation)val),
            new ParamDefinition<LineLoadBase>(11, "Position x1", ParamType.Real, pObj => (pObj as LineLoadMember2d)?.PositionX1, (project, pObj, val) => (pObj as LineLoadMember2d).PositionX1 = (double)val),
            new ParamDefinition<LineLoadBase>(12, "Position x2", ParamType.Real, pObj => (pObj as LineLoadMember2d)?.PositionX2, (project, pObj, val) => (pObj as LineLoadMember2d).PositionX2 = (double)val),
            new ParamDefinition<LineLoadBase>(13, "Coord. definition", ParamType.Enum, pObj => (pObj as LineLoadMember2d)?.CSDefinition, (project, pObj, val) => (pObj as LineLoadMember2d).CSDefinition = (CoordinateSystemType)val),
            new ParamDefinition<LineLoadBase>(14, "Origin", ParamType.Enum, pObj => (pObj as LineLoadMember2d)?.Origin, (project, pObj, val) => (pObj as LineLoadMember2d).Origin = (MemberEnd)val),
            new ParamDefinition<LineLoadBase>(15, "Edge", ParamType.Integer, pObj => (pObj as LineLoadMember2d)?.Edge, (project, pObj, val) => (pObj as LineLoadMember2d).Edge = (int)val)
        },
        ObjectCreated = ObjectCreated,
      };
    }

    /// <summary>
    /// After an object is read, a uniform load is made consistent by copying the start magnitude
    /// over the end one. For example, P@1 = 5 and P@2 = 0 read as Uniform become 5 and 5. Other
    /// distributions keep both values as read.
    /// </summary>
    private void ObjectCreated(Project project, LineLoadBase lineLoad, XElement objElement)
    {
      if (lineLoad.Distribution == LineLoadDistribution.Uniform)
        lineLoad.MagnitudeAtEnd = lineLoad.MagnitudeAtStart;
    }

    /// <summary>
    /// The load case is looked up by the string form of the stored value, so the file links loads
    /// to cases by name rather than by id.
    /// </summary>
    private void SetLoadCase(Project project, LineLoadBase lineLoad, object val)
    {
      lineLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
    }

    /// <summary>
    /// This receives the reference sub-table as a dictionary of parameter lists. A value of any
    /// other type, or an empty dictionary, leaves the load without a parent member.
    /// </summary>
    private void SetParentMember(Project project, LineLoadBase lineLoad, object val)
    {
      if (
        !(val is Dictionary<int, List<Parameter>> memberEdgeReferences) ||
        !memberEdgeReferences.Any())
      {
        return;
      }

      // Only the first entry is used. Within it, the last parameter's value is taken as the 2D
      // member's name.
      var referenceTable = memberEdgeReferences.First();
      var memberData = referenceTable.Value.Last().Value.ToString();
      var member = project.Members2d.FirstOrDefaultWithName(memberData);

      // Id and name are both set from the matched project member, so they always agree. If no
      // member has that name, the load keeps whatever reference it already had.
      if (member != null)
      {
        (lineLoad as LineLoadMember2d).Member2dId = member.Id;
        (lineLoad as LineLoadMember2d).Member2dName = member.Name;
      }
    }

  }
}
