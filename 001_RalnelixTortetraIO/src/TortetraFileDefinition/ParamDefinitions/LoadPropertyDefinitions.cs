/*
 * Describes how load groups, load cases and load combinations map onto tables of numbered
 * parameters. Each method returns a Table or SubTable whose ParamDefinition entries pair an id, a
 * name and a value type with a getter that reads a model object and, where given, a setter that
 * writes a value back into it. Only the load-group table supplies setters; the load-case and
 * combination entries pass null. The combination table's "Load Cases" entry delegates to
 * GetLoadCasesTableForCombination, and the load-group "Type" entry hands incoming values to
 * SetLoadType. Custom attributes travel as short lists keyed "v"/"t" or "i"/"n".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Tortetra.IO.Converters;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;

public static class LoadPropertyDefinitions
{
    /// <summary>
    /// Builds a new table on each call, with ids 0 to 3 for name, relation, load category and load
    /// type, and every entry has a setter so values can be written back into a LoadGroup. The
    /// Relation and Load setters cast the incoming object straight to the enum. That cast unboxes
    /// rather than converts, so the value must arrive as a boxed enum or as a boxed value of its
    /// underlying integer type; a boxed double, for example, throws InvalidCastException.
    /// </summary>
    public static Table<LoadGroup> GetLoadGroupsParamMap()
    {
        return new Table<LoadGroup>()
        {
            TableName = "DataSetTortetra.EP_LoadGroup.1",
            TableGuid = "1B9052A8-BF44-4861-B9FC-34A7DC9BF739",
            Name = "Load groups",
            ContainerName = "DataSetTortetra.EP_LoadGroup.1",
            ContainerGuid = "{F9D4AA72-49D5-11D4-A3CF-000000000000}",
            Params = new List<ParamDefinition<LoadGroup>>()
            {
                new ParamDefinition<LoadGroup>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (LoadGroup pObj) =>{return pObj?.Name;},
                    SetValueAction:       (project, group, val) =>  {group.Name = val.ToString(); }),

                new ParamDefinition<LoadGroup>(
                    ParamId:              1,
                    ParamName:            "Relation",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         (LoadGroup pObj) =>{return (object)pObj?.Relation;},
                    SetValueAction:       (project, group, val) =>  {group.Relation = (LoadGroupRelation) val; }),
                
                new ParamDefinition<LoadGroup>(
                    ParamId: 2,
                    ParamName: "Load",
                    ParamType: ParamType.Num,
                    GetValueFunc: (LoadGroup pObj) => { return (object) pObj?.LoadGroupType; },
                    SetValueAction: (project, group, val) => { group.LoadGroupType = (LoadGroupType) val; }),
                
                new ParamDefinition<LoadGroup>(
                    ParamId: 3,
                    ParamName: "Type",
                    ParamType: ParamType.CustomAttribute,
                    // attribute v is the actual load type, t is the description of the load type
                    GetValueFunc: (LoadGroup pObj) =>
                    {
                        // A negative load type yields null instead of an attribute list, so no
                        // type attributes are produced. SetLoadType, given anything but a
                        // non-empty list, leaves LoadType unchanged.
                        if (pObj.LoadType <= -1)
                        {
                            return null;
                        }

                        // The "v" string is what SetLoadType parses back: LoadType 3 becomes
                        // v="3", which Int32.Parse turns back into 3. "t" is only a description
                        // derived from the same value.
                        return new List<CustomAttribute>()
                        {
                            new CustomAttribute("v", pObj.LoadType.ToString()),
                            new CustomAttribute("t", pObj.LoadType.GetLoadTypeDescriptionForEuroTemplates())
                        };
                    },
                    SetValueAction: SetLoadType)
            }
        };
    }
    
    /// <summary>
    /// Every load-case entry has a null SetValueAction, so the model is only read. Ids run from 0
    /// to 4, and id 4 returns a nested list of further parameter definitions instead of a plain
    /// value.
    /// </summary>
    public static Table<LoadCase> GetLoadCasesParamMap()
    {
        return new Table<LoadCase>()
        {
            TableName             = "DataSetTortetra.EP_LoadCase.1",
            TableGuid             = "F3738BF4-04C0-46B5-B1D3-12CFA0C8349D",
            Name                  = "Load cases",
            ContainerName         = "DataSetTortetra.EP_LoadCase.1",
            ContainerGuid         = "{0908D21F-481F-11D4-AB84-00C06C452330}",
            Params                = new List<ParamDefinition<LoadCase>>()
            {
                new ParamDefinition<LoadCase>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) => pObj?.Name,
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCase>(
                    ParamId:              1,
                    ParamName:            "Action type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         (pObj) =>pObj.ActionType,
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCase>(
                    ParamId:              2,
                    ParamName:            "Load Group",
                    ParamType:            ParamType.CustomAttribute,
                    GetValueFunc:         (pObj) =>
                    {
                        // The group is referenced twice, by id under "i" and by name under "n".
                        // For a null case both attribute values are null, but the list itself is
                        // still returned.
                        return new List<CustomAttribute>()
                        {
                            new CustomAttribute("i", pObj?.LoadGroupID.ToString()),
                            new CustomAttribute("n", pObj?.LoadGroupName),
                        };
                    },
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCase>(
                    ParamId:              3,
                    ParamName:            "Load type",
                    ParamType:            ParamType.CustomAttribute,
                    GetValueFunc:         (pObj) =>
                    {
                        // The name test is an exact, case-sensitive match on "Permanent". The
                        // result is a nullable bool that is null when the case itself is null. The
                        // checks below treat null like false, so a null case is reported as v="0",
                        // t="Static".
                        var isPermanentType = pObj?.LoadGroupName.Equals("Permanent");
                        return new List<CustomAttribute>()
                        {
                            new CustomAttribute("v", isPermanentType.HasValue && isPermanentType.Value ? "1" : "0"),
                            new CustomAttribute("t", isPermanentType.HasValue && isPermanentType.Value ? "Standard" : "Static")
                        };
                    },
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCase>(
                    ParamId: 4,
                    ParamName: "AdditionalParams",
                    ParamType: ParamType.AdditionalParams,
                    GetValueFunc: (pObj) =>
                    {
                        // Extra parameters are added only for a non-null case whose group is not
                        // named "Permanent". A permanent case or a null case gets an empty list.
                        var isPermanentType = pObj?.LoadGroupName.Equals("Permanent");
                        List<ParamDefinition<LoadCase>> retVal = new List<ParamDefinition<LoadCase>>();
                        if (isPermanentType.HasValue && isPermanentType.Value is false)
                        {
                            // Each added entry returns constant attributes and ignores the object
                            // passed to its getter. The ids 4, 5 and 7 are numbered within this
                            // nested list.
                            retVal.Add(new ParamDefinition<LoadCase>(
                                ParamId: 4,
                                ParamName: "Specification",
                                ParamType: ParamType.CustomAttribute,
                                GetValueFunc: (pObj) =>
                                {
                                    return new List<CustomAttribute>()
                                    {
                                        new CustomAttribute("v", "100"),
                                        new CustomAttribute("t", "Standard")
                                    };
                                },
                                SetValueAction: null));
                            retVal.Add(new ParamDefinition<LoadCase>(
                                ParamId: 5,
                                ParamName: "Duration",
                                ParamType: ParamType.CustomAttribute,
                                GetValueFunc: (pObj) =>
                                {
                                    return new List<CustomAttribute>()
                                    {
                                        new CustomAttribute("v", "2"),
                                        new CustomAttribute("t", "Short")
                                    };
                                },
                                SetValueAction: null));
                            retVal.Add(new ParamDefinition<LoadCase>(
                                ParamId: 7,
                                ParamName: "Master load case",
                                ParamType: ParamType.CustomAttribute,
                                GetValueFunc: (pObj) =>
                                {
                                    return new List<CustomAttribute>()
                                    {
                                        new CustomAttribute("v", "0"),
                                        new CustomAttribute("t", "None")
                                    };
                                },
                                SetValueAction: null));
                        }

                        return retVal;
                    },
                    SetValueAction: null)
            }
        };
    }

    /// <summary>
    /// Combination entries also have no setters. "Mater ID" is always 0, whatever the combination.
    /// "Load Cases" is expanded into a sub-table by GetLoadCasesTableForCombination.
    /// </summary>
    public static Table<LoadCombination> GetLoadCombinationsParamMap()
    {
        return new Table<LoadCombination>()
        {
            TableName             = "DataSetTortetraTom.EP_LoadCombi.1",
            TableGuid             = "93EF6040-AF33-4317-BFD5-40660715DBC8",
            Name                  = "Combinations",
            ContainerName         = "DataSetTortetraTom.EP_LoadCombi.1",
            ContainerGuid         = "{C0FBF7E1-4A71-11D4-AB86-00C06C452330}",
            Params                = new List<ParamDefinition<LoadCombination>>()
            {
                new ParamDefinition<LoadCombination>(
                    ParamId:              0,
                    ParamName:            "Name",
                    ParamType:            ParamType.String,
                    GetValueFunc:         (pObj) => pObj?.Name,
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCombination>(
                    ParamId:              1,
                    ParamName:            "Load Cases",
                    ParamType:            ParamType.SubTable,
                    GetValueFunc:         GetLoadCasesTableForCombination,
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCombination>(
                    ParamId:              2,
                    ParamName:            "Mater ID",
                    ParamType:            ParamType.Int,
                    GetValueFunc:         (pObj) => 0,
                    SetValueAction:       null),
                
                new ParamDefinition<LoadCombination>(
                    ParamId:              3,
                    ParamName:            "Type",
                    ParamType:            ParamType.Num,
                    GetValueFunc:         (pObj) => pObj?.CombType,
                    SetValueAction:       null)
    
            }
        };
    }

    /// <summary>
    /// Produces one row per element of LoadCaseCombinations, in collection order. Cast throws
    /// InvalidCastException if any element is not a CombinationData, and a null loadCombination
    /// throws before any row is built.
    /// </summary>
    public static SubTable<LoadCombination> GetLoadCasesTableForCombination(LoadCombination loadCombination)
    {
        // The Select lambda captures this counter and advances it once per row. ToList runs the
        // query exactly once, so three cases get Ids 0, 1 and 2. Enumerating the lazy query a
        // second time would continue numbering from 3.
        int rowId = 0;
        var rows = loadCombination.LoadCaseCombinations.Cast<CombinationData>().Select(
            combination=>
            {
                // Each row's getters close over the current combination entry and ignore the
                // LoadCombination passed to them. A row therefore yields the same values whichever
                // object it is queried with.
                return new Row<LoadCombination>()
                {
                    Id     = rowId++,
                    Params = new List<ParamDefinition<LoadCombination>>()
                    {
                        new ParamDefinition<LoadCombination>(
                            ParamId:              0,
                            ParamName:            "Name",
                            ParamType:            ParamType.String,
                            GetValueFunc:         (pObj) => combination.LoadCaseName,
                            SetValueAction:       null),
                    
                        new ParamDefinition<LoadCombination>(
                            ParamId:              1,
                            ParamName:            "Coeff.",
                            ParamType:            ParamType.Int,
                            GetValueFunc:         (pObj) =>combination.Coefficient,
                            SetValueAction:       null),
                    
                        new ParamDefinition<LoadCombination>(
                            ParamId:              2,
                            ParamName:            "Load Case ID.",
                            ParamType:            ParamType.CustomAttribute,
                            GetValueFunc:         (pObj) =>
                            {
                                return new List<CustomAttribute>()
                                {
                                    new CustomAttribute("i", combination.LoadCaseId.ToString()),
                                    new CustomAttribute("n", combination.LoadCaseName),
                                };
                            },
                            SetValueAction:       null)
                    }
                };
            }).ToList();
        
        // An empty LoadCaseCombinations collection gives a sub-table with no rows.
        return new SubTable<LoadCombination>()
        {
            Rows = rows
        };
    }
    
    /// <summary>
    /// Writes the load type back from an attribute list shaped like the one the "Type" getter
    /// produces.
    /// </summary>
    private static void SetLoadType(Project project, LoadGroup loadGroup, object loadType)
    {
        // Anything other than a non-empty list of CustomAttribute, including null, leaves LoadType
        // as it was.
        if (loadType is not List<CustomAttribute> loadTypeList || !loadTypeList.Any())
        {
            return;
        }


        // Only the first "v" attribute counts, and "t" is ignored. A list without "v" sets
        // LoadType to 0, and a "v" value that is not an integer makes Int32.Parse throw
        // FormatException. Example: [v="5", t="..."] sets LoadType to 5.
        loadGroup.LoadType = Int32.Parse(loadTypeList.FirstOrDefault(x => x.AttributeName.Equals("v"))?.Value ?? "0");
    }
}
