/*
 * Maps each LoadCase in project.LoadCases to a table of numbered columns, where each column pairs
 * a getter that produces the value written out with a setter that applies an incoming value back
 * onto a LoadCase. The load group is written as a custom pair of id and name attributes, and on
 * input it is looked up by name in project.LoadGroups. Load cases whose group is not "Permanent"
 * also get fixed extra columns from AddParamMap. Only load cases with a non-empty group name pass
 * IsValidObject.
 */
using System;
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
  /// Class for reading and writing definitions of LoadCase
  /// </summary>
  internal class LoadCaseDefinitions : DefinitionsBase<LoadCase>
  {
    /// <summary>
    /// Also used in the table as both TableName and ContainerName, beside ContainerGuid.
    /// </summary>
    protected override string ContainerName { get; } = "DataSetTortetra.EP_LoadCase.1";
    protected override string ContainerGuid { get; } = "{0908D21F-481F-11D4-AB84-00C06C452330}";

    public LoadCaseDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
    {
    }

    protected override ProjectCollectionBase<LoadCase> GetProjectCollection(Project project)
    {
      return project.LoadCases;
    }

    /// <summary>
    /// Returning null means no deleted-item list is supplied for load cases.
    /// </summary>
    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
      return null;
    }

    /// <summary>
    /// A new table instance is built on every call.
    /// </summary>
    protected override Table.Table<LoadCase> GetParamMap()
    {
      return GetLoadCasesParamMap();
    }

    Table.Table<LoadCase> GetLoadCasesParamMap()
    {
      return new Table.Table<LoadCase>
      {
        TableGuid = "F3738BF4-04C0-46B5-B1D3-12CFA0C8349D",
        Name = "Load cases",
        TableName = ContainerName,
        ContainerName = ContainerName,
        ContainerGuid = ContainerGuid,
        Params = new List<ParamDefinition<LoadCase>>
        {
          new ParamDefinition<LoadCase>(0, "Name", DataStructures.ParamType.String, pObj => pObj?.Name, (project, pObj, val) => { pObj.Name = val.ToString(); }),
          new ParamDefinition<LoadCase>(1, "Action type", DataStructures.ParamType.Enum, pObj => pObj.ActionType, (project, pObject, val) =>
          {
            // A direct cast from object, so val must already hold a boxed enum or integer value; a
            // string would throw InvalidCastException.
            pObject.ActionType = (Ralnelix.Structural.ModelData.Enums.ActionType)val; 
          }),
          new ParamDefinition<LoadCase>(2, "LoadGroup", DataStructures.ParamType.Custom, (pObj => 
            new List<CustomAttribute>
            {
               new CustomAttribute(XmlConstants.ReferenceIdElement, pObj?.LoadGroupID.ToString()),
               new CustomAttribute(XmlConstants.ReferenceNameElement, pObj?.LoadGroupName)
            }), SetLoadGroupData),
          new ParamDefinition<LoadCase>(3, "Load type", DataStructures.ParamType.Enum, pObj => pObj.LoadType,(project, pObject, val) =>
          {
            // Same cast rule as for action type applies to the load type value.
            pObject.LoadType = (Ralnelix.Structural.ModelData.Enums.LoadType)val;
          }),
          new ParamDefinition<LoadCase>(4, "AdditionalParams", DataStructures.ParamType.ParamsList, AddParamMap, null),
          new ParamDefinition<LoadCase>(4, "Specification", DataStructures.ParamType.Enum, null,(project, pObject, val) =>
          {
            // Specification, Duration and Direction have setters only, so they matter only when
            // reading; on writing, column 4 is filled by the getter-only AdditionalParams list.
            pObject.Specification = (Ralnelix.Structural.ModelData.Enums.LoadSpecification)val;
          }),
          new ParamDefinition<LoadCase>(5, "Duration", DataStructures.ParamType.Enum, null,(project, pObject, val) =>
          {
            pObject.LoadDuration = (Ralnelix.Structural.ModelData.Enums.LoadDuration)val;
          }),
          new ParamDefinition<LoadCase>(6, "Direction", DataStructures.ParamType.Enum, null, (project, pObject, val) =>
          {
            pObject.LoadDirection = (Ralnelix.Structural.ModelData.Enums.LoadDirection)val;
          }),

        },
        IsValidObject = (pObj) =>
        {
          // A load case without a group name is rejected here, so SetLoadGroupData must have found
          // a group for it to count as valid.
          return !string.IsNullOrEmpty(pObj.LoadGroupName);
        }
      };
    }

    private object AddParamMap(LoadCase pObj)
    {
      // With a null load case isPermanent is null and with group "Permanent" it is true; both skip
      // the block and yield an empty list.
      bool? isPermanent = pObj?.LoadGroupName.Equals("Permanent");
      List<ParamDefinition<LoadCase>> additionalParams = new List<ParamDefinition<LoadCase>>();
      if (isPermanent == false)
      {
        // The getters ignore pItem and return fixed literal values, and their setters are null, so
        // these columns are only ever written.
        additionalParams.Add(new ParamDefinition<LoadCase>(4, "Specification", DataStructures.ParamType.Custom, (pItem =>
          new List<CustomAttribute>
          {
            new CustomAttribute(XmlConstants.ValueElement, "100"),
            new CustomAttribute(XmlConstants.EnumTypeElement, "Standard")
          }), null));
        additionalParams.Add(new ParamDefinition<LoadCase>(5, "Duration", DataStructures.ParamType.Custom, (pItem =>
          new List<CustomAttribute>
          {
            new CustomAttribute(XmlConstants.ValueElement, "2"),
            new CustomAttribute(XmlConstants.EnumTypeElement, "Short")
          }), null));
        // This entry uses index 7, so index 6 is not used in the extra list.
        additionalParams.Add(new ParamDefinition<LoadCase>(7, "Master load case", DataStructures.ParamType.Custom, (pItem =>
          new List<CustomAttribute>
          {
            new CustomAttribute(XmlConstants.ValueElement, "0"),
            new CustomAttribute(XmlConstants.EnumTypeElement, "None")
          }), null));
      }
      // Returned as object to match the getter signature of a ParamsList column.
      return additionalParams;
    }

    /// <summary>
    /// Expects the same attribute list the LoadGroup getter produces; anything that is not a
    /// non-empty List&lt;CustomAttribute&gt; is ignored.
    /// </summary>
    private void SetLoadGroupData(Project project, LoadCase arg2, object arg3)
    {
      List<CustomAttribute> customAttribs = arg3 as List<CustomAttribute>;
      if (customAttribs == null || !customAttribs.Any())
      {
        return;
      }
      // string.Equals is ordinal and case-sensitive, so the attribute name must match exactly; the
      // id attribute is never read back.
      CustomAttribute nameAttr = customAttribs.FirstOrDefault(x => x.AttributeName.Equals(XmlConstants.ReferenceNameElement));
      if (nameAttr != null)
      {
        // Only the name is trusted: the id comes from the group found in the project, not from the
        // input.
        LoadGroup loadGroup = project.LoadGroups.FirstOrDefaultWithName(nameAttr.Value);
        // If no group matches, the load case keeps its current group name and id.
        if (loadGroup != null)
        {
          arg2.LoadGroupName = loadGroup.Name;
          arg2.LoadGroupID = loadGroup.Id;
        }
      }
    }
  }
}
