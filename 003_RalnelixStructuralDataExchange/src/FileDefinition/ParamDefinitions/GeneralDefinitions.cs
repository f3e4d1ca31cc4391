/*
 * Builds fixed sub-tables that refer from one object to a struct node, beam or 2D member, and
 * resolves such references back into project objects when a file is read. The reference-table
 * methods each write one row holding a type GUID, type name, id and name. The Set methods take
 * parsed rows as a dictionary of int to Parameter lists, or plain text, and look the target up by
 * name or key. SetGeometry rebuilds a 2D member outline row by row and may create nodes from
 * bracketed coordinates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Member2dGeometries = Ralnelix.Structural.ModelData.Member2dGeometries;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    public static class GeneralDefinitions
    {
        /// <summary>
        /// The four parameter lambdas ignore the object passed in: the GUID and type name are
        /// constants, and id and name are the values captured from this call, so a table built here
        /// always writes the same row.
        /// </summary>
        public static SubTable<T> GetStructNodeReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
        {
            return new SubTable<T>
            {
                Rows = new List<Row<T>>
                {
                    new Row<T>
                    {
                        Id = 0,
                        Params = new List<ParamDefinition<T>>
                        {
                            new ParamDefinition<T>(0, "Member Type", DataStructures.ParamType.String, pObj => "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}"),
                            new ParamDefinition<T>(1, "Member Type Name", DataStructures.ParamType.String, pObj => "EP_DSG_Elements.EP_StructNode.1"),
                            new ParamDefinition<T>(2, "Member Id", DataStructures.ParamType.Integer, pObj => id),
                            new ParamDefinition<T>(3, "Member Name", DataStructures.ParamType.Integer, pObj => name)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Same single-row layout as the struct node table, differing only in the beam type GUID
        /// and type name.
        /// </summary>
        public static SubTable<T> GetBeamReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
        {
            return new SubTable<T>
            {
                Rows = new List<Row<T>>
                {
                    new Row<T>
                    {
                        Id = 0,
                        Params = new List<ParamDefinition<T>>
                        {
                            new ParamDefinition<T>(0, "Member Type", DataStructures.ParamType.String, pObj => "{ECB5D684-7357-11D4-9F6C-00104BC3B443}"),
                            new ParamDefinition<T>(1, "Member Type Name", DataStructures.ParamType.String, pObj => "EP_DSG_Elements.EP_Beam.1"),
                            new ParamDefinition<T>(2, "Member Id", DataStructures.ParamType.Integer, pObj => id),
                            new ParamDefinition<T>(3, "Member Name", DataStructures.ParamType.Integer, pObj => name)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Same layout again, with the type GUID and name of a plane element.
        /// </summary>
        public static SubTable<T> Get2DMemberReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
        {
            return new SubTable<T>
            {
                Rows = new List<Row<T>>
                {
                    new Row<T>
                    {
                        Id = 0,
                        Params = new List<ParamDefinition<T>>
                        {
                            new ParamDefinition<T>(0, "Member Type", DataStructures.ParamType.String, pObj => "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}"),
                            new ParamDefinition<T>(1, "Member Type Name", DataStructures.ParamType.String, pObj => "EP_DSG_Elements.EP_Plane.1"),
                            new ParamDefinition<T>(2, "Member Id", DataStructures.ParamType.Integer, pObj => id),
                            new ParamDefinition<T>(3, "Member Name", DataStructures.ParamType.Integer, pObj => name)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here, accepts either a member name or its numeric text, and
        /// throws on text matching neither or on a null value.
        /// </summary>
        public static SupportCoordinateType ParseSupportCoordinationType(object val)
        {
            return (SupportCoordinateType)Enum.Parse(typeof(SupportCoordinateType), val.ToString());
        }

        /// <summary>
        /// A null or empty row set leaves the hinge's member unchanged. Otherwise the name is the
        /// last parameter of the first row, matching the reference tables above where Member Name
        /// comes last, and it is looked up among the 2D members.
        /// </summary>
        public static void SetMember(Project project, Member2dLineHinge hinge, object val)
        {
            var typedVal = val as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            var typedPrimAttribute = typedVal.First().Value;

            hinge.Member = project.Members2d.FirstOrDefaultWithName(typedPrimAttribute.Last().Value.ToString());
        }

        /// <summary>
        /// Same rule as the 2D hinge overload, but the name is searched among the 1D members.
        /// </summary>
        public static void SetMember(Project project, MemberHinge hinge, object val)
        {
            var typedVal = val as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            var typedPrimAttribute = typedVal.First().Value;

            hinge.Member = project.Members.FirstOrDefaultWithName(typedPrimAttribute.Last().Value.ToString());
        }

        public static void SetMember(Project project, LineSupport pObj, object val)
        {
            var typedVal = val as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            var typedPrimAttribute = typedVal.First().Value;

            pObj.Member = project.Members.FirstOrDefaultWithName(typedPrimAttribute.Last().Value.ToString());
        }

        /// <summary>
        /// Differs from the LineSupport SetMember only in searching the 2D members, so the caller
        /// picks the method by the kind of member the support sits on.
        /// </summary>
        public static void SetMember2d(Project project, LineSupport pObj, object val)
        {
            var typedVal = val as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            var typedPrimAttribute = typedVal.First().Value;

            pObj.Member = project.Members2d.FirstOrDefaultWithName(typedPrimAttribute.Last().Value.ToString());
        }

        /// <summary>
        /// Same lookup applied to project nodes; an empty or missing row set keeps the current
        /// node.
        /// </summary>
        public static void SetNode(Project project, NodalSupport nodalSupport, object val)
        {
            var typedVal = val as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            var typedPrimAttribute = typedVal.First().Value;

            nodalSupport.Node = project.Nodes.FirstOrDefaultWithName(typedPrimAttribute.Last().Value.ToString());
        }

        /// <summary>
        /// Unlike the table setters, the value is plain text: it is trimmed and compared exactly
        /// with the node keys, not with node names.
        /// </summary>
        public static void SetMasterNode(Project project, RigidArm arg2, object arg3)
        {
            arg2.MasterNode = project.Nodes
                .FirstOrDefault(x => x.Key.Equals(arg3.ToString().Trim())).Value;
        }

        public static void SetSlaveNode(Project project, RigidArm arg2, object arg3)
        {
            arg2.SlaveNode = project.Nodes
                .FirstOrDefault(x => x.Key.Equals(arg3.ToString().Trim())).Value;
        }

        /// <summary>
        /// Each row gives a flag at parameter id 0, a node at id 1 and an edge type at id 2, and
        /// adds one entry to the geometry table when a node is found.
        /// </summary>
        public static void SetGeometry(Project project, object arg3, Member2dGeometries tableOfGeometries)
        {
            var typedVal = arg3 as Dictionary<int, List<Parameter>>;
            if (typedVal == null || !typedVal.Any())
            {
                return;
            }
            // The flag lives outside the loop, so a row without parameter 0 reuses the previous
            // row's flag, while the edge type resets to its default on every row.
            var flag = false;
            var addedNodeCount = 0;
            foreach (var item in typedVal)
            {
                var flagParam = item.Value.FirstOrDefault(x => x.Id == 0);
                var nodeParam = item.Value.FirstOrDefault(x => x.Id == 1);
                var edgeTypeParam = item.Value.FirstOrDefault(x => x.Id == 2);
                var edgeType = default(Member2dEdgeType);
                Node node = null;
                if (flagParam != null)
                {
                    // Only a value equal to the string "1" sets the flag; any other value,
                    // including a boxed integer 1, clears it.
                    flag = flagParam.Value.Equals("1");
                }
                if (edgeTypeParam != null)
                {
                    // Edge type text is parsed by member name or number and throws on anything
                    // else.
                    edgeType = (Member2dEdgeType)Enum.Parse(typeof(Member2dEdgeType), edgeTypeParam.Value.ToString());
                }
                if (nodeParam != null)
                {
                    var value = Convert.ToString(nodeParam.Value);
                    // Node names are matched ignoring case; only when none matches is the text
                    // tried as coordinates of the form [x;y;z].
                    node = project.Nodes
                        .FirstOrDefault(x => x.Value != null && x.Value.Name.Equals(value, StringComparison.OrdinalIgnoreCase)).Value;
                    if (node == null && value.StartsWith("[") && value.EndsWith("]"))
                    {
                        var coordinates = value.TrimStart('[').TrimEnd(']').Split(';');
                        // Bracketed text with other than three parts leaves node null, so the row
                        // is skipped and the added-node counter does not advance.
                        if (coordinates.Length == 3)
                        {
                            // double.Parse uses the invariant culture, so a dot is the decimal
                            // separator.
                            var x = double.Parse(coordinates[0], CultureInfo.InvariantCulture);
                            var y = double.Parse(coordinates[1], CultureInfo.InvariantCulture);
                            var z = double.Parse(coordinates[2], CultureInfo.InvariantCulture);
                            // The new node is only passed to the geometry table and is not added
                            // to project.Nodes, so nodes created earlier in this table are counted
                            // separately to give each one its own id and name.
                            addedNodeCount++;
                            // With 10 project nodes, "[1.5;0;3]" as the first new point gives id
                            // 11 and name AN-11 at (1.5, 0, 3), and the next new point in the same
                            // call gets 12.
                            var newNodeId = project.Nodes.Count + addedNodeCount;
                            node = new Node(newNodeId, string.Format("AN-{0}", newNodeId), x, y, z);
                        }
                    }
                }
                // Rows whose node cannot be resolved are dropped without notice.
                if (node != null)
                {
                    tableOfGeometries.Add(flag, node, edgeType);
                }
            }
        }
    }
}
