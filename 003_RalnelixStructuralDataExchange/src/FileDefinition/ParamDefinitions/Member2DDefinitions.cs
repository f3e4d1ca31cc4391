/*
 * Maps 2D members (plates, shells and walls) of a project to and from a parameter table for data
 * exchange. The table pairs each column index with a getter that reads a value from a Member2d
 * and, for most columns, a setter that writes a parsed value back. Setters resolve references by
 * name or key against the project, or against the material collection given at construction. The
 * overrides hand the project's member collection, its deleted-member collection and this table to
 * the base class. Geometry leaves as a sub-table with one row per geometry entry and comes back
 * through a shared geometry helper.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class Member2DDefinitions : DefinitionsBase<Member2d>
    {
        /// <summary>
        /// Labels written beside the numeric type in the Type column; the getter uses ShellType or
        /// PlateType for those two types and WallType for any other type.
        /// </summary>
        private const string PlateType = "plate (90)";
        private const string ShellType = "shell (98)";
        private const string WallType = "wall (80)";
        /// <summary>
        /// The container name also serves as the table name in the parameter map.
        /// </summary>
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_Plane.1";
        protected override string ContainerGuid { get; } = "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}";
        public Member2DDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials)
            : base(xmlConstants)
        {
            // Used by GetMaterial both to look up materials by name and to receive placeholder
            // materials for empty names.
            MaterialCollection = materials;
        }
        protected override ProjectCollectionBase<Member2d> GetProjectCollection(Project project)
        {
            return project.Members2d;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return project.Deleted2dMembers;
        }

        protected override Table<Member2d> GetParamMap()
        {
            return GetMember2DParamMap();
        }

        ProjectCollectionBase<Material> MaterialCollection { get; set; }
        /// <summary>
        /// Column 3 has only a getter, so thickness type is exported but not imported; column 8
        /// always exports 0 and has no setter.
        /// </summary>
        public Table<Member2d> GetMember2DParamMap()
        {
            return new Table<Member2d>
            {
                TableGuid = "71491E9B-6479-4A37-911C-534DB556190D",
                Name = "Member 2D",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Member2d>>
                {
                    new ParamDefinition<Member2d>(0, "Name", ParamType.String, pObj => ((ProjectObjectBase)pObj)?.DisplayName, (Project project, Member2d member, object val) => { ((ProjectObjectBase)member).Name = val.ToString(); return; }),
                    new ParamDefinition<Member2d>(1, "Type", ParamType.Custom, pObj => pObj == null ? null : new List<CustomAttribute>
                        {
                            new CustomAttribute(XmlConstants.ValueElement,$"{(int)pObj.Type}"),
                            new CustomAttribute(XmlConstants.EnumTypeElement, pObj.Type == Member2dType.Shell ? ShellType : pObj.Type == Member2dType.Plate ? PlateType : WallType),
                        }, SetMember2DType),
                    new ParamDefinition<Member2d>(2, "Material", ParamType.Reference, pObj => pObj?.Material,SetMaterial),
                    new ParamDefinition<Member2d>(3, "Thickness Type", ParamType.Enum, pObj => pObj?.ThicknessType),
                    new ParamDefinition<Member2d>(4, "Member system-plane at", ParamType.Enum, pObj => pObj?.MemberSystemAlignment, (Project project,Member2d member, object val) => { member.MemberSystemAlignment = (Member2dAlignment)val; return; }),
                    new ParamDefinition<Member2d>(5, "Eccentricity z", ParamType.Real, pObj => pObj?.EccentricityZ, (Project project, Member2d member, object val) => { member.EccentricityZ = double.Parse(val.ToString()); return; }),
                    new ParamDefinition<Member2d>(6, "Thickness",ParamType.Real, pObj => pObj?.Thickness, (Project project, Member2d member, object val) => { member.Thickness = double.Parse(val.ToString()); return; }),
                    new ParamDefinition<Member2d>(7, "LCS Type", ParamType.Enum, pObj => pObj?.LCSType, (Project project, Member2d member, object val) => { member.LCSType = (Member2dLCSType)val; return; }),
                    new ParamDefinition<Member2d>(8, "Swap Orientation", ParamType.Real, pObj => 0,  null), 
                    new ParamDefinition<Member2d>(9, "LCS angle", ParamType.Real, pObj => pObj?.LCSAngle, (Project project, Member2d member, object val) => { member.LCSAngle = double.Parse(val.ToString()); return; } ),
                    new ParamDefinition<Member2d>(10, "Table of geometry", ParamType.SubTable, GetGeometryTableFor2DMember, SetGeometryOf2DMember),
                    new ParamDefinition<Member2d>(11, "Element type", ParamType.Enum, (pobj) => pobj.AnalysisModel, (Project project, Member2d member, object val) => { member.AnalysisModel = (PlateAnalysisModel)val; return; }),
                    new ParamDefinition<Member2d>(12, "Profiled sheeting", ParamType.Reference, pobj => pobj.ProfiledSheeting, SetProfileSheeting),
                    new ParamDefinition<Member2d>(13, "Concrete deck material", ParamType.Reference, (pobj) => pobj.ConcreteDeckMaterial,SetDeckMaterial),
                    new ParamDefinition<Member2d>(14, "Layer",ParamType.Reference, pObj => pObj?.Layer, SetLayer)
                }
            };
        }

        private void SetLayer(Project project, Member2d arg2, object arg3)
        {
            // The incoming value is used as a layer key, not a name.
            arg2.Layer = project.Layers.FirstOrDefaultWithKey(arg3.ToString());
        }

        private void SetProfileSheeting(Project project, Member2d mem, object val)
        {
            // Surrounding whitespace is trimmed before the name lookup, so " Deck A " matches
            // "Deck A".
            var profileName = val.ToString().Trim();
            mem.ProfiledSheeting = project.ProfiledSheetings.FirstOrDefaultWithName(profileName);
        }

        private SubTable<Member2d> GetGeometryTableFor2DMember(Member2d member)
        {
            // Each geometry entry becomes one row, and row ids run from 0 in step with the index.
            var rows = new List<Row<Member2d>>();

            var id = 0;
            var geometryTable = member.TableOfGeometry;
            for (int i = 0; i < geometryTable.Count; i++) 
            {
                // The lambdas below capture this per-iteration local, so each row reads its own
                // entry rather than the member argument they are given.
                Member2dGeometry geometry = geometryTable.Get(i);
                var row = new Row<Member2d> { Id = id++, Params = new List<ParamDefinition<Member2d>>() };


                // Only the first row carries the closed-curve flag, written as 1 or 0.
                if (i == 0)
                {
                    row.Params.Add(new ParamDefinition<Member2d>(0, "Closed Curve", ParamType.Real, (pObj) => geometry.ClosedCurve ? 1 : 0));
                }

                row.Params.Add(new ParamDefinition<Member2d>(1, "Node", ParamType.Reference, (pObj) => geometry.Node));
                row.Params.Add(new ParamDefinition<Member2d>(2, "Type", ParamType.Enum, (pObj) => geometry.Edge));


                rows.Add(row);
            }

            return new SubTable<Member2d> { Rows = rows };
        }
        
        /// <summary>
        /// Unlike the deck material, an empty value is not skipped here: GetMaterial then creates a
        /// placeholder, and that placeholder is assigned.
        /// </summary>
        private void SetMaterial(Project project, Member2d arg2, object arg3)
        {
            arg2.Material = GetMaterial(arg2, arg3);

            // A resolved material is also added to the project's own material list.
            if (arg2.Material != null)
            {
                project.Materials.Add(arg2.Material);
            }
        }
        
        private void SetDeckMaterial(Project project, Member2d arg2, object arg3)
        {
            // A null or empty deck value leaves ConcreteDeckMaterial unchanged and creates no
            // placeholder.
            if (string.IsNullOrEmpty(arg3 ?.ToString()))
            {
                return;
            }

            arg2.ConcreteDeckMaterial = GetMaterial(arg2, arg3);

            if (arg2.ConcreteDeckMaterial != null)
            {
                project.Materials.Add(arg2.ConcreteDeckMaterial);
            }
        }

        private Material GetMaterial(Member2d arg2, object arg3)
        {
            // Whitespace is trimmed, so a value of only spaces counts as empty.
            var materialName = arg3.ToString().Trim();

            if (string.IsNullOrEmpty(materialName))
            {
                // The placeholder name is "Unknown_" plus the first space-separated word of the
                // member type's OwnName text. Its number is the collection count plus one, so with
                // 4 materials it gets number 5.
                materialName = $"Unknown_{arg2.Type.OwnName().Split(' ')[0]}";
                MaterialCollection.Add(new Material(MaterialCollection.Count + 1, materialName, 0, Enums.MaterialType.Unknown.ToString(), Material.MaterialCode.None));
            }

            // Returns the Value of the first entry whose Key equals the name; a placeholder added
            // just above matches here.
            return MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialName)).Value;
        }

        private void SetMember2DType(Project project, Member2d member, object arg3)
        {
            // Import expects the attribute list that the getter builds; any other value, or an
            // empty list, leaves the type unchanged.
            var propertyList = arg3 as List<CustomAttribute>;
            if (propertyList == null || !propertyList.Any())
            {
                return;
            }

            // Only the numeric value attribute is read; the type label is ignored on import.
            var type = propertyList.FirstOrDefault(x => x.AttributeName.Equals(XmlConstants.ValueElement));

            // Enum.TryParse accepts numeric text such as "1" as well as names in any case, so the
            // exported number parses back; a missing or unparsable value falls back to Plate.
            member.Type = type != null && Enum.TryParse(type.Value, true, out Member2dType enumType) ? enumType : Member2dType.Plate;
        }

        private void SetGeometryOf2DMember(Project project, Member2d member, object arg3)
        {
            // The geometry table is created first because SetGeometry fills the table it is given.
            if (member.TableOfGeometry == null)
            {
                member.TableOfGeometry = new Member2dGeometries();
            }
            GeneralDefinitions.SetGeometry(project, arg3, member.TableOfGeometry);
        }
    }
}
