/*
 * Maps free point loads to a table of numbered columns, where each column pairs a getter used when
 * writing with a setter used when reading. Reading uses the shared project.PointLoads collection,
 * while writing filters it down to PointLoadFree entries. On reading, CreateInstance supplies new
 * PointLoadFree objects, and IsValidObject accepts only that subtype. The load case is stored as a
 * reference looked up by name. The direction is parsed from its text form, and coordinates and
 * magnitude are parsed as doubles.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
  /// <summary>
  /// Class for reading and writing definitions of point load free
  /// </summary>
  class PointLoadFreeDefinitions: DefinitionsBase<PointLoadBase>
	{
    /// <summary>
    /// Also used in the table as both TableName and ContainerName, beside ContainerGuid.
    /// </summary>
    protected override string ContainerName { get; } = "DataAddLoad.EP_PointForceFree.1";
    protected override string ContainerGuid { get; } = "{E03984FC-B420-4C03-8D2F-72EA2FAB147D}";

    public PointLoadFreeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
    {
    }

		/// <summary>
		/// This collection holds every kind of point load, and the type checks in the table keep
		/// other kinds out of this table.
		/// </summary>
		protected override ProjectCollectionBase<PointLoadBase> GetProjectCollection(Project project)
		{
			return project.PointLoads;
    }

    protected override IEnumerable<KeyValuePair<string, PointLoadBase>> GetProjectCollectionForWrite(Project project)
    {
      // Filtering to PointLoadFree keeps other point load types stored in the same collection out
      // of this container.
      return project.PointLoads.Where(x => x.Value is PointLoadFree);
    }

    /// <summary>
    /// Returning null means no deleted-item list is supplied for free point loads.
    /// </summary>
    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
		{
			return null;
		}

		protected override Table.Table<PointLoadBase> GetParamMap()
		{
			return GetFreePointLoadsParamMap();
		}

		Table.Table<PointLoadBase> GetFreePointLoadsParamMap()
		{
			// The coordinate and magnitude setters call double.Parse without a format provider, so
			// the input must use the current culture's decimal separator.
			return new Table.Table<PointLoadBase>
			{
				TableGuid = "DF4FDFBF-D2A4-43B8-8ED3-6C5FD8B11DE9",
				Name = "Point forces in node",
				TableName = ContainerName,
				ContainerName = ContainerName,
				ContainerGuid = ContainerGuid,
        IsValidObject = (x) => x is PointLoadFree,
        CreateInstance = ()=> new PointLoadFree(),
        Params = new List<ParamDefinition<PointLoadBase>>
				{
					new ParamDefinition<PointLoadBase>(0, "Name", DataStructures.ParamType.String, pObj => pObj?.Name, (project, pObj, val) => { pObj.Name = val.ToString(); }),
          new ParamDefinition<PointLoadBase>(1, "Validity", DataStructures.ParamType.Enum, (pObj) => (pObj as PointLoadFree)?.Validity, (project, pObj, val) => 
          { (pObj as PointLoadFree).Validity = (Ralnelix.Structural.ModelData.Enums.LoadValidity) val; }),
          new ParamDefinition<PointLoadBase>(2, "System", DataStructures.ParamType.Enum, pObj => pObj?.System, (project, pObj, val) => { pObj.System = (Ralnelix.Structural.ModelData.Enums.PointLoadFreeSystem)val; }),
          new ParamDefinition<PointLoadBase>(3, "Load Case", DataStructures.ParamType.Reference, pObj => pObj?.LoadCase, SetLoadCase),
          new ParamDefinition<PointLoadBase>(4, "Direction", DataStructures.ParamType.Enum, pObj => pObj?.Direction, SetLoadDirection),
          new ParamDefinition<PointLoadBase>(5, "Type", DataStructures.ParamType.Enum, pObj => pObj?.LoadType, (project, pObj, val) => {pObj.LoadType = (Ralnelix.Structural.ModelData.Enums.BaseLoadType)val;}),
          new ParamDefinition<PointLoadBase>(6, "Coord X", DataStructures.ParamType.Real, (pObj) => (pObj as PointLoadFree)?.CoordX, (project, pObj, val) => { (pObj as PointLoadFree).CoordX = double.Parse(val.ToString()); }),
          new ParamDefinition<PointLoadBase>(7, "Coord Y", DataStructures.ParamType.Real, (pObj) => (pObj as PointLoadFree)?.CoordY, (project, pObj, val) => { (pObj as PointLoadFree).CoordY = double.Parse(val.ToString()); }),
          new ParamDefinition<PointLoadBase>(8, "Coord Z", DataStructures.ParamType.Real, (pObj) => (pObj as PointLoadFree)?.CoordZ, (project, pObj, val) => { (pObj as PointLoadFree).CoordZ = double.Parse(val.ToString()); }),
          new ParamDefinition<PointLoadBase>(9, "Value - F", DataStructures.ParamType.Real, pObj => pObj?.MagnitudeAtStart, (project, pObj, val) => { pObj.MagnitudeAtStart = double.Parse(val.ToString()); }),
        }
      };
		}

    /// <summary>
    /// Enum.Parse is case-sensitive and accepts either a member name or a numeric string. An
    /// unknown name throws ArgumentException, while a number such as "2" is accepted even when no
    /// member has that value.
    /// </summary>
    private void SetLoadDirection(Project project, PointLoadBase load, object val)
    {
      (load as PointLoadBase).Direction = (Ralnelix.Structural.ModelData.Enums.PointLoadDirection) System.Enum.Parse(typeof(Ralnelix.Structural.ModelData.Enums.PointLoadDirection), val.ToString());
    }

    /// <summary>
    /// The load case is resolved by name from project.LoadCases, so load cases have to be in the
    /// project before point loads that name them are read.
    /// </summary>
    private void SetLoadCase(Project project, PointLoadBase load, object val)
    {
      (load as PointLoadBase).LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
    }
  }
}
