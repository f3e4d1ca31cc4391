/*
 * Builds three column maps that link the rows of named tables to load objects in the structural
 * model: point loads on nodes, point loads on beams, and line loads on beams. Each Table holds
 * ParamDefinitions, and each definition pairs a column index, a caption and a value kind with a
 * getter that reads one field from a load. Most definitions also carry a setter that writes an
 * incoming value back, with the Project passed in. Setters for the parent node or member and for
 * the load case look the incoming text up in the project's collections by name, so they can only
 * find items the project already holds. Getters use null-conditional access, so a null load yields
 * nulls instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Tek.Utilities;
using Interfaces = Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    /// <summary>
    /// Holds only static factory methods and private setter helpers; no state is kept between
    /// calls, and each call builds a new Table.
    /// </summary>
    public static class LoadDefinitions
    {
        /// <summary>
        /// Maps point forces on nodes. Column 0 carries the parent node as a nested reference
        /// table, built from the node's Id and Name. The Name setter stores the incoming text with
        /// an "N" in front, so a value of 3 becomes "N3", while the getter returns Name as stored.
        /// The Type setter ignores its value and always writes BaseLoadType.Point. The Real setters
        /// unbox with (double)val, so they need a boxed double; by C# rules a boxed int throws
        /// InvalidCastException.
        /// </summary>
        public static Table<PointLoadPoint> GetPointLoadPointsParamMap()
        {
            // TableName and ContainerName hold the same string here, while the two GUIDs differ;
            // the three factories follow this pattern.
            return new Table<PointLoadPoint>()
                {
                    TableName = "DataAddLoad.EP_PointForcePoint.1",
                    TableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA",
                    Name = "Point forces in node",
                    ContainerName = "DataAddLoad.EP_PointForcePoint.1",
                    ContainerGuid = "{F8371A21-F459-11D4-94D3-000000000000}",
                    Params = new List<ParamDefinition<PointLoadPoint>>()
                    {
                        new ParamDefinition<PointLoadPoint>(0, "Reference Table", Interfaces.DataStructures.ParamType.Table, 
                                                    pObj => {return GeneralDefinitions.GetStructNodeReferenceTable<PointLoadPoint>(pObj?.Node?.Id, pObj?.Node?.Name);},
                                                    (project, pObj, val) => {SetParentNode(project, pObj, val);}),
                        new ParamDefinition<PointLoadPoint>(1, "Name", Interfaces.DataStructures.ParamType.String, 
                                                    pObj => {return pObj?.Name;}, 
                                                    (project, pObj, val) => {pObj.Name = "N" + val.ToString();}),
                        new ParamDefinition<PointLoadPoint>(2, "Load Case", Interfaces.DataStructures.ParamType.Number, 
                                                    pObj => {return pObj?.LoadCase;}, 
                                                    (project, pObj, val) => {SetLoadCase(project, pObj, val);}),
                        new ParamDefinition<PointLoadPoint>(3, "Direction", Interfaces.DataStructures.ParamType.Enum, 
                                                    pObj => {return pObj?.Direction;}, 
                                                    (project, pObj, val) => {SetPointLoadDirection(project, pObj, val);}),
                        new ParamDefinition<PointLoadPoint>(4, "Type", Interfaces.DataStructures.ParamType.Enum,
                                                    pObj => {return pObj?.LoadType;},
                                                    (project, pObj, val) => {pObj.LoadType = BaseLoadType.Point;}),
                        new ParamDefinition<PointLoadPoint>(5, "Value - F", Interfaces.DataStructures.ParamType.Real,
                                                    pObj => {return pObj?.MagnitudeAtStart;},
                                                    (project, pObj, val) => {pObj.MagnitudeAtStart = (double)val;}),
                        new ParamDefinition<PointLoadPoint>(6, "System", Interfaces.DataStructures.ParamType.Enum,
                                                    pObj => {return pObj?.System;},
                                                    (project, pObj, val) => {pObj.System = (PointLoadFreeSystem)Enum.Parse(typeof(PointLoadFreeSystem), val.ToString());})
                    }
                };
        }

        /// <summary>
        /// Maps point forces on beams. The shape matches the node table, but the parent is a member
        /// and the Name setter adds an "M" in front, so 7 becomes "M7". Columns 8, 11, 13 and 14
        /// supply only a getter. Column 8 always returns an empty string, and column 14 always
        /// returns 1.
        /// </summary>
        public static Table<PointLoadLine> GetPointLoadLinesParamMap()
        {
            // The column indices after the reference table start at 4, so the ordinal passed to
            // each ParamDefinition is the only column number it has; the order of entries in the
            // list does not set it.
            return new Table<PointLoadLine>()
                {
                    TableName = "DataAddLoad.EP_PointForceLine.1",
                    TableGuid = "6B7E0DA9-5998-481C-BA78-D92776B997CF",
                    Name = "Point forces on beam",
                    ContainerName = "DataAddLoad.EP_PointForceLine.1",
                    ContainerGuid = "{BC16B3C2-F464-11D4-94D3-000000000000}",
                    Params = new List<ParamDefinition<PointLoadLine>>()
                    {
                        new ParamDefinition<PointLoadLine>(0, "Reference Table", Interfaces.DataStructures.ParamType.Table, 
                                                    pObj => {return GeneralDefinitions.GetBeamReferenceTable<PointLoadLine>(pObj?.Member?.Id, pObj?.Member?.Name);},
                                                    (project, pObj, val) => {SetParentMember(project, pObj, val);}),
                        new ParamDefinition<PointLoadLine>(4, "Name", Interfaces.DataStructures.ParamType.String, 
                                                    pObj => {return pObj?.Name;}, 
                                                    (project, pObj, val) => {pObj.Name = "M" + val.ToString();}),
                        new ParamDefinition<PointLoadLine>(5, "Load Case", Interfaces.DataStructures.ParamType.Number, 
                                                    pObj => {return pObj?.LoadCase;}, 
                                                    (project, pObj, val) => {SetLoadCase(project, pObj, val);}),
                        new ParamDefinition<PointLoadLine>(6, "Direction", Interfaces.DataStructures.ParamType.Enum, 
                                                    pObj => {return pObj?.Direction;}, 
                                                    (project, pObj, val) => {SetPointLoadDirection(project, pObj, val);}),
                        new ParamDefinition<PointLoadLine>(7, "Type", Interfaces.DataStructures.ParamType.Enum,
                                                    pObj => {return pObj?.LoadType;},
                                                    (project, pObj, val) => {pObj.LoadType = BaseLoadType.Point;}),
                        new ParamDefinition<PointLoadLine>(8, "Angle [deg]", Interfaces.DataStructures.ParamType.String,
                                                    pObj => {return "";}),
                        new ParamDefinition<PointLoadLine>(9, "Value - F", Interfaces.DataStructures.ParamType.Real,
                                                    pObj => {return pObj?.MagnitudeAtStart;},
                                                    (project, pObj, val) => {pObj.MagnitudeAtStart = (double)val;}),
                        new ParamDefinition<PointLoadLine>(10, "System", Interfaces.DataStructures.ParamType.Enum,
                                                    pObj => {return pObj?.System;},
                                                    (project, pObj, val) => {pObj.System = (PointLoadFreeSystem)Enum.Parse(typeof(PointLoadFreeSystem), val.ToString());}),
                        new ParamDefinition<PointLoadLine>(11, "Coord. definition", Interfaces.DataStructures.ParamType.PossibleValue,
                                                    pObj => {
                                                        // CSDefinition is read through pObj?, so csType is
                                                        // null when the load is null, as well as when the
                                                        // property itself is null.
                                                        var csType = pObj?.CSDefinition;
                                                        // Returns two attributes in place of a scalar. "v"
                                                        // holds the enum's integer value as text, and "t"
                                                        // holds the first four characters of the enum
                                                        // member's name. Both are empty strings when csType
                                                        // is null.
                                                        return new List<CustomAttribute>() { new CustomAttribute("v", csType != null ? ((int)csType).ToString() : ""), new CustomAttribute("t", csType != null ? csType.ToString().Substring(0, 4) : "") };
                                                    }),
                        new ParamDefinition<PointLoadLine>(12, "Position X", Interfaces.DataStructures.ParamType.Real,
                                                    pObj => {return pObj?.PositionX;},
                                                    (project, pObj, val) => {pObj.PositionX = (double)val;}),
                        new ParamDefinition<PointLoadLine>(13, "Origin", Interfaces.DataStructures.ParamType.Enum,
                                                    pObj => {
                                                        // Origin is read null-safely, like the coordinate
                                                        // definition above.
                                                        var origin = pObj?.Origin;
                                                        // Only MemberEnd.Start gives "From start". Any other
                                                        // value gives "From end", and so does null, where
                                                        // "v" is then empty. A null origin therefore comes
                                                        // out as v "" with t "From end".
                                                        return new List<CustomAttribute>() { new CustomAttribute("v", origin != null ? ((int)origin).ToString() : ""), new CustomAttribute("t", origin != null && origin == MemberEnd.Start ? "From start" : "From end") };
                                                    }),
                        new ParamDefinition<PointLoadLine>(14, "Repeat (n)", Interfaces.DataStructures.ParamType.Real,
                                                    pObj => {return 1;})
                    }
                };
        }

        /// <summary>
        /// Maps line forces on beams. Here the parent member is kept as MemberId and MemberName on
        /// the load, not as an object reference, and the Name setter stores the text without a
        /// prefix. Direction, System, Location and Extent are parsed from text with Enum.Parse.
        /// That call takes a member name or a numeric string, so "2" parses to value 2 even if no
        /// member has it, and an unknown name throws. The Type setter always writes
        /// BaseLoadType.Point, and the Distribution setter always writes
        /// LineLoadDistribution.Linear.
        /// </summary>
        public static Table<LineLoadMember> GetLineLoadsParamMap()
        {
            // This is the only table here with two positions, X1 and X2, in place of a single X.
            return new Table<LineLoadMember>()
            {
                TableName = "DataAddLoad.EP_LineForceLine.1",
                TableGuid = "CFA8D02A-AFCB-4A72-98C7-CF454B1D3BD7",
                Name = "Line forces on beam",
                ContainerName = "DataAddLoad.EP_LineForceLine.1",
                ContainerGuid = "{BC16B3C6-F464-11D4-94D3-000000000000}",
                Params = new List<ParamDefinition<LineLoadMember>>()
                        {
                            new ParamDefinition<LineLoadMember>(0, "Reference Table", Interfaces.DataStructures.ParamType.Table,
                                                        pObj => {return GeneralDefinitions.GetBeamReferenceTable<LineLoadMember>(pObj?.MemberId, pObj?.MemberName);},
                                                        (project, pObj, val) => {SetParentMember(project, pObj, val);}),
                            new ParamDefinition<LineLoadMember>(1, "Load Case", Interfaces.DataStructures.ParamType.Number,
                                                        pObj => {return pObj?.LoadCase;},
                                                        (project, pObj, val) => {SetLoadCase(project, pObj, val);}),
                            new ParamDefinition<LineLoadMember>(2, "Name", Interfaces.DataStructures.ParamType.String,
                                                        pObj => {return pObj?.Name;},
                                                        (project, pObj, val) => {pObj.Name = val.ToString();}),
                            new ParamDefinition<LineLoadMember>(3, "Direction", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.Direction;},
                                                        (project, pObj, val) => {pObj.Direction = (PointLoadDirection)Enum.Parse(typeof(PointLoadDirection), val.ToString());}),
                            new ParamDefinition<LineLoadMember>(4, "Type", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.LoadType;},
                                                        (project, pObj, val) => {pObj.LoadType = BaseLoadType.Point;}),
                            new ParamDefinition<LineLoadMember>(5, "Distribution", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.Distribution;},
                                                        (project, pObj, val) => {pObj.Distribution = LineLoadDistribution.Linear;}),
                            new ParamDefinition<LineLoadMember>(6, "Value - P1", Interfaces.DataStructures.ParamType.Real,
                                                        pObj => {return pObj?.MagnitudeAtStart;},
                                                        (project, pObj, val) => {pObj.MagnitudeAtStart = (double)val;}),
                            new ParamDefinition<LineLoadMember>(7, "System", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.System;},
                                                        (project, pObj, val) => {pObj.System = (PointLoadSystem)Enum.Parse(typeof(PointLoadSystem), val.ToString());}),
                            new ParamDefinition<LineLoadMember>(8, "Location", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.Location;},
                                                        (project, pObj, val) => {pObj.Location = (LineLoadLocation)Enum.Parse(typeof(LineLoadLocation), val.ToString());}),
                            new ParamDefinition<LineLoadMember>(9, "Extent", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {return pObj?.Extent;},
                                                        (project, pObj, val) => {pObj.Extent = (PointLoadLineExtent)Enum.Parse(typeof(PointLoadLineExtent), val.ToString());}),
                            new ParamDefinition<LineLoadMember>(10, "Position X1", Interfaces.DataStructures.ParamType.Real,
                                                        pObj => {return pObj?.PositionX1;},
                                                        (project, pObj, val) => {pObj.PositionX1 = (double)val;}),
                            new ParamDefinition<LineLoadMember>(11, "Position X2", Interfaces.DataStructures.ParamType.Real,
                                                        pObj => {return pObj?.PositionX2;},
                                                        (project, pObj, val) => {pObj.PositionX2 = (double)val;}),
                            new ParamDefinition<LineLoadMember>(12, "Coord. definition", Interfaces.DataStructures.ParamType.PossibleValue,
                                                        pObj => {
                                                            // Works the same way as the coordinate definition
                                                            // column of the beam point-load table.
                                                            var csType = pObj?.CSDefinition;
                                                            // "v" is the integer value as text, and "t" is the
                                                            // first four characters of the enum member's name.
                                                            // Both are empty strings when csType is null.
                                                            return new List<CustomAttribute>() { new CustomAttribute("v", csType != null ? ((int)csType).ToString() : ""), new CustomAttribute("t", csType != null ? csType.ToString().Substring(0, 4) : "") };
                                                        }),
                            new ParamDefinition<LineLoadMember>(13, "Origin", Interfaces.DataStructures.ParamType.Enum,
                                                        pObj => {
                                                            // Reads the origin null-safely, as the beam
                                                            // point-load table does.
                                                            var origin = pObj?.Origin;
                                                            // Only MemberEnd.Start maps to "From start"; every
                                                            // other value, null included, maps to "From end",
                                                            // while "v" is empty only for null.
                                                            return new List<CustomAttribute>() { new CustomAttribute("v", origin != null ? ((int)origin).ToString() : ""), new CustomAttribute("t", origin != null && origin == MemberEnd.Start ? "From start" : "From end") };
                                                        })
                        }
            };
        }

        /// <summary>
        /// Shared by the node and beam point-load tables, which both pass their loads here as
        /// PointLoadBase.
        /// </summary>
        private static void SetPointLoadDirection(Project project, PointLoadBase pObj, object val)
        {
            // Enum.Parse is case-sensitive here and throws on a name that is not defined. A
            // numeric string is cast even if no member has that value.
            pObj.Direction = (PointLoadDirection)Enum.Parse(typeof(PointLoadDirection), val.ToString());
        }

        /// <summary>
        /// The load case column carries the case's name. This overload serves both point-load
        /// tables.
        /// </summary>
        private static void SetLoadCase(Project project, PointLoadBase pointLoad, object val)
        {
            // Replaces the current load case with the result of a name lookup on the text of val.
            pointLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// The line-load table calls this overload, which does the same lookup as the point-load
        /// version.
        /// </summary>
        private static void SetLoadCase(Project project, LineLoadMember lineLoad, object val)
        {
            // Does the same name lookup as the point-load overload, written to the line load.
            lineLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// Reads the nested reference-table value for column 0 and points the load at the node
        /// whose name it carries.
        /// </summary>
        private static void SetParentNode(Project project, PointLoadPoint pointLoad, object val)
        {
            // The value arrives as a dictionary of rows, each holding a list of Parameters.
            // Anything else makes the cast return null.
            var param = val as Dictionary<int, List<Parameter>>;
            // A missing or empty reference leaves the current Node unchanged and does no lookup.
            if (param == null || !param.Any())
            {
                return;
            }
            // Only the first row in the dictionary's enumeration order is used; any further rows
            // are ignored.
            var parameters = param.First().Value;
            // The last Parameter of that row is taken as the node's name. Node is assigned the
            // lookup result as is.
            pointLoad.Node = project.Nodes.FirstOrDefaultWithName(parameters.Last().Value.ToString());
        }

        /// <summary>
        /// The beam point-load version of the parent lookup. It resolves a member in place of a
        /// node and stores the object on the load.
        /// </summary>
        private static void SetParentMember(Project project, PointLoadLine pointLoad, object val)
        {
            // The value is cast to the same nested dictionary shape as in SetParentNode.
            var param = val as Dictionary<int, List<Parameter>>;
            if (param == null || !param.Any())
            {
                return;
            }
            // Uses the first row only, as the node version does.
            var parameters = param.First().Value;
            // The lookup result is assigned directly, unlike the line-load overload below, which
            // checks for null first.
            pointLoad.Member = project.Members.FirstOrDefaultWithName(parameters.Last().Value.ToString());
        }

        /// <summary>
        /// The line-load version. It copies the found member's Id and Name onto the load and keeps
        /// no reference to the member itself.
        /// </summary>
        private static void SetParentMember(Project project, LineLoadMember lineLoad, object val)
        {
            // Any value that is not the nested dictionary shape makes param null, and the method
            // returns early.
            var param = val as Dictionary<int, List<Parameter>>;
            if (param == null || !param.Any())
            {
                return;
            }
            var parameters = param.First().Value;
            // The last Parameter of the first row is taken as the member name.
            var member = project.Members.FirstOrDefaultWithName(parameters.Last().Value.ToString());
            // When no member matches, MemberId and MemberName keep the values they had before.
            if (member != null)
            {
                // Id and Name are copied together, so the pair always comes from the same member.
                lineLoad.MemberId = member.Id;
                lineLoad.MemberName = member.Name;
            }
        }
    }
}
