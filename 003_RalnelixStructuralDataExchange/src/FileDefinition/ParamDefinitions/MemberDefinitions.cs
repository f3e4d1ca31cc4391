/*
 * Maps one-dimensional structural members to and from rows of an XML table container.
 * GetMemberParamMap builds a table of parameter definitions, each with a numeric id and a label
 * plus a getter used when writing a member and a setter used when reading one. Setters resolve
 * references by looking up nodes and layers in the project, and cross sections in the collection
 * given to the constructor. The cross-section setter also copies the found section and its
 * material into the project. ObjectCreated runs once a member has been built and adjusts its
 * alignment and attaches matching design info.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class MemberDefinitions : DefinitionsBase<Member>
    {
        #region Constructors

        /// <summary>
        /// The cross-section source is separate from the project's own collection: SetCrossSection
        /// searches this one and then adds what it finds to the project.
        /// </summary>
        public MemberDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<CrossSection> crossSections = null)
            : base(xmlConstants)
        {
            CrossSections = crossSections;
        }

        #endregion Constructors

        #region Overriden

        /// <summary>
        /// Used as both TableName and ContainerName in GetMemberParamMap, together with
        /// ContainerGuid, so the table and its container share one identity.
        /// </summary>
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_Beam.1";
        protected override string ContainerGuid { get; } = "{ECB5D684-7357-11D4-9F6C-00104BC3B443}";

        protected override ProjectCollectionBase<Member> GetProjectCollection(Project project)
        {
            return project.Members;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return project.Deleted1dMembers;
        }

        protected override Table.Table<Member> GetParamMap()
        {
            return GetMemberParamMap();
        }

        #endregion Overriden

        #region Properties

        private ProjectCollectionBase<CrossSection> CrossSections { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Real values are parsed with double.Parse on the value's string form in the current
        /// culture, while enums are cast directly from the incoming value. Alpha (16) has a getter
        /// that returns null and Alignment (19) has no getter, so those two only take effect when
        /// reading.
        /// </summary>
        public Table.Table<Member> GetMemberParamMap()
        {
            return new Table.Table<Member>
            {
                TableGuid = "10D7D063-597F-4469-A959-BD4D2E587450",
                Name = "Member 1D",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Member>>
                {
                    new ParamDefinition<Member>(0,
                        "Name",
                        ParamType.String,
                        member => (member)?.DisplayName,
                        (project, member, val) => { member.Name = val.ToString(); }),
                    new ParamDefinition<Member>(1,
                        "Shape",
                        ParamType.Enum,
                        member => member?.Shape,
                        (project, member, val) => { member.Shape = (BeamShapeType) val; }),
                    new ParamDefinition<Member>(2,
                        "Beg. node",
                        ParamType.Reference,
                        member => member?.StartNode,
                        SetStartNode),
                    new ParamDefinition<Member>(3,
                        "End node",
                        ParamType.Reference,
                        member => member?.EndNode,
                        SetEndNode),
                    new ParamDefinition<Member>(4,
                        "CrossSection",
                        ParamType.StrongReference,
                        member => member?.CrossSection,
                        SetCrossSection),
                    new ParamDefinition<Member>(5,
                        "FEM Type",
                        ParamType.Enum,
                        member => member?.FEMType,
                        (project, member, val) => { member.FEMType = (FEMType) val; }),
                    new ParamDefinition<Member>(6,
                        "Member system-line at",
                        ParamType.Enum,
                        member => member?.SystemLineAlignment,
                        (project, member, val) => { member.SystemLineAlignment = (MemberSystemLineAlignment) val; }),
                    new ParamDefinition<Member>(7,
                        "X",
                        ParamType.Real,
                        member => member?.X,
                        (project, member, val) => { member.X = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(8,
                        "Y",
                        ParamType.Real,
                        member => member?.Y,
                        (project, member, val) => { member.Y = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(9,
                        "Z",
                        ParamType.Real,
                        member => member?.Z,
                        (project, member, val) => { member.Z = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(10,
                        "LCS",
                        ParamType.Enum,
                        member => member?.LCS,
                        (project, member, val) => { member.LCS = (LCS) val; }),
                    new ParamDefinition<Member>(11,
                        "LCS Rotation",
                        ParamType.Real,
                        member => member?.LCSRotation,
                        (project, member, val) => { member.LCSRotation = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(12,
                        "ey",
                        ParamType.Real,
                        member => member?.Ey,
                        (project, member, val) => { member.Ey = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(13,
                        "ez",
                        ParamType.Real,
                        member => member?.Ez,
                        (project, member, val) => { member.Ez = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(14,
                        "Type",
                        ParamType.Enum,
                        member => member.Role,
                        (project, member, val) => { member.Role = (MemberRole) val; }),
                    new ParamDefinition<Member>(15,
                        "Table of geometry",
                        ParamType.SubTable,
                        GetGeometryTableForMember,
                        SetGeometryOfMember),
                    new ParamDefinition<Member>(16,
                        "Alpha",
                        ParamType.Real,
                        member => null,
                        (project, member, val) => { member.Alpha = double.Parse(val.ToString()); }),
                    new ParamDefinition<Member>(17,
                        "Inner Nodes",
                        ParamType.Custom,
                        GetInnerNodes,
                        ProcessInnerNodes),
                    new ParamDefinition<Member>(18,
                        "Layer",
                        ParamType.Reference,
                        member => member?.Layer,
                        SetLayer),
                    new ParamDefinition<Member>(19,
                        "Alignment",
                        ParamType.Enum,
                        null,
                        SetAlignment)
                },
                ObjectCreated = ObjectCreated
            };
        }

        /// <summary>
        /// Acts only on SlabRibShell members, so it has an effect only if Role (id 14) was set
        /// before this runs. A value that does not parse as an integer leaves the alignment
        /// unchanged.
        /// </summary>
        private void SetAlignment(Project project, Member member, object val)
        {
            if (member.Role != MemberRole.SlabRibShell)
                return;
            int alignment;
            if (!int.TryParse(Convert.ToString(val), out alignment))
                return;
            // An incoming 0 is stored as 4; for example "0" becomes (MemberSystemLineAlignment)4,
            // while "2" is cast unchanged.
            if (alignment == 0) alignment = 4;
            member.SystemLineAlignment = (MemberSystemLineAlignment)alignment;

        }

        /// <summary>
        /// The layer is found by the value's string form used as a key, and whatever the lookup
        /// returns replaces the member's current layer.
        /// </summary>
        private void SetLayer(Project project, Member arg2, object arg3)
        {
            var layer = project.Layers.FirstOrDefaultWithKey(arg3.ToString());
            arg2.Layer = layer;
        }

        /// <summary>
        /// Members without a cross section, or whose name contains "Link" (case-sensitive), are
        /// left untouched.
        /// </summary>
        private void ObjectCreated(Project project, Member member, XElement objElement)
        {
            if (member?.CrossSection == null)
                return;
            if (member.Name.Contains("Link"))
                return;

            // A section with catalog id 160 forces a centred system line, overriding any alignment
            // read from the row.
            if (member.CrossSection?.FEMCatalogId == 160)
                member.SystemLineAlignment = MemberSystemLineAlignment.Center;

            // Picks the first design info whose Status is not "0" and that is either a virtual
            // joist whose BeamName matches the member name, or a composite beam whose Member
            // matches it, both compared ignoring case.
            var designInfo = project.DesignInfos.FirstOrDefaultWithCondition(x => (x is VirtualJoistDesignInfo &&
                ((x as VirtualJoistDesignInfo).BeamName.Equals(member.Name, StringComparison.OrdinalIgnoreCase) &&
                 x.Status != "0")) ||
                ((x is CompositeBeamDesignInfo &&
                  ((x as CompositeBeamDesignInfo).Member.Equals(member.Name, StringComparison.OrdinalIgnoreCase)) &&
                  x.Status != "0"))
            );

            // With no match the member keeps whatever DesignInfo it already had.
            if (designInfo != null)
            {
                member.DesignInfo = designInfo;
            }
        }

        private void ProcessInnerNodes(Project arg1, Member arg2, object arg3)
        {
            // Only the value attributes hold coordinates; the element also carries its header
            // attribute.
            var customAttributes = (arg3 as List<Table.CustomAttribute>)?.Where(x => x.AttributeName.StartsWith(XmlConstants.ValueElement)).ToList();
            // Without value attributes the member's existing InnerNodes are kept.
            if (customAttributes == null || !customAttributes.Any())
                return;

            var ePoints = new List<Point>();

            // Attributes are consumed in order as x, y, z triples, and an incomplete trailing
            // group is dropped; seven attributes give two points, and the seventh is ignored.
            for (var i = 0; i + 2 < customAttributes.Count; i += 3)
            {
                double x, y, z;
                // A value that fails to parse leaves the coordinate at 0, because TryParse sets
                // its out argument to the default on failure.
                double.TryParse(customAttributes[i].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                double.TryParse(customAttributes[i + 1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                double.TryParse(customAttributes[i + 2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out z);
                ePoints.Add(new Point
                {
                    X = x,
                    Y = y,
                    Z = z
                });
            }
            // The whole array is replaced, not appended to.
            arg2.InnerNodes = ePoints.ToArray();
        }

        /// <summary>
        /// Inner nodes are written only for chamfered members with exactly one inner node; every
        /// other member returns null here.
        /// </summary>
        private List<Table.CustomAttribute> GetInnerNodes(Member member)
        {
            if (member.Shape != BeamShapeType.Chamfered ||
                member.InnerNodes == null ||
                member.InnerNodes.Length != 1)
                return null;
            // Names start with ValueElement, so ProcessInnerNodes picks them back up, and their
            // order (X, Y, Z) matches the triples it expects.
            return new List<Table.CustomAttribute>
            {
                new Table.CustomAttribute(XmlConstants.ValueElement + "1", member.InnerNodes[0].X.ToString(CultureInfo.InvariantCulture)),
                new Table.CustomAttribute(XmlConstants.ValueElement + "2", member.InnerNodes[0].Y.ToString(CultureInfo.InvariantCulture)),
                new Table.CustomAttribute(XmlConstants.ValueElement + "3", member.InnerNodes[0].Z.ToString(CultureInfo.InvariantCulture))
            };
        }

        /// <summary>
        /// Builds one row per geometry entry, with row ids numbered from 0. These rows carry
        /// getters only, with null setters, so reading the table back goes through
        /// SetGeometryOfMember instead.
        /// </summary>
        private Table.SubTable<Member> GetGeometryTableForMember(Member member)
        {
            var rows = new List<Table.Row<Member>>();
            var id = 0;
            var geocollection = member.TableOfGeometry;
            var count = geocollection?.Count ?? 0;
            for (var idx = 0; idx < count; idx++)
            {
                // geometry is declared inside the loop, so each row's getter captures its own
                // entry rather than the last one.
                var geometry = geocollection.Get(idx);
                var r = new Table.Row<Member>
                {
                    Id = id++,
                    Params = new List<ParamDefinition<Member>>
                    {
                        new ParamDefinition<Member>(1,
                            "Node",
                            ParamType.Reference,
                            pObj => geometry.Node,
                            null)
                    }
                };
                // Chamfered and round-edged members get an edge Type only on their first row, and
                // every other shape gets one on each row. For example, three chamfered rows give
                // Type only on row 0, while three rows of another shape give it on rows 0 and 1.
                if (((member.Shape != BeamShapeType.Chamfered && member.Shape != BeamShapeType.RoundEdged)) || (idx == 0))
                {
                    // The last row never carries a Type, since an edge runs from one node to the
                    // next.
                    if (idx != (count - 1))
                    {
                        r.Params.Add(new ParamDefinition<Member>(2,
                            "Type",
                            ParamType.Enum,
                            pObj => geometry.Edge,
                            null));
                    }


                }
                rows.Add(r);
            }

            return new Table.SubTable<Member>
            {
                Rows = rows
            };
        }

        private void SetStartNode(Project project, Member arg2, object arg3)
        {
            // The node is looked up by the value's string form as a key, and the result overwrites
            // the start node.
            arg2.StartNode = project.Nodes.FirstOrDefaultWithKey(arg3.ToString());
        }

        private void SetEndNode(Project project, Member arg2, object arg3)
        {
            arg2.EndNode = project.Nodes.FirstOrDefaultWithKey(arg3.ToString());
        }

        private void SetCrossSection(Project project, Member arg2, object arg3)
        {
            // The lookup is by id in the constructor's collection; if it finds nothing the
            // member's cross section is set to null and nothing is added to the project.
            arg2.CrossSection = CrossSections.FirstOrDefaultWithId(arg3.ToString());
            if (arg2.CrossSection == null)
                return;
            project.CrossSections.Add(arg2.CrossSection);
            // The material is added along with its section.
            project.Materials.Add(arg2.CrossSection.Material);
        }

        /// <summary>
        /// Reads geometry rows keyed by row number, finding each field by its Member2dGeometryMap
        /// id.
        /// </summary>
        private void SetGeometryOfMember(Project project, Member member, object arg3)
        {
            var tableOfGeometry = arg3 as Dictionary<int, List<Parameter>>;
            if (tableOfGeometry == null || !tableOfGeometry.Any()) return;

            // Declared outside the loop, so a row without an IsSupport parameter inherits the
            // previous row's value; if row 0 has "1" and row 1 has none, both are added as
            // supports.
            var isSupport = false;
            foreach (var row in tableOfGeometry)
            {

                var isSupportParam = row.Value.FirstOrDefault(x => x.Id == (int)Table.Member2dGeometryMap.IsSupport);
                var nodeParam = row.Value.FirstOrDefault(x => x.Id == (int)Table.Member2dGeometryMap.Node);
                var typeParam = row.Value.FirstOrDefault(x => x.Id == (int)Table.Member2dGeometryMap.Type);
                var type = Member2dEdgeType.None;
                Node node = null;
                if (isSupportParam != null)
                {
                    // Only a value equal to the string "1" marks a support.
                    isSupport = isSupportParam.Value.Equals("1");
                }


                if (typeParam != null)
                {
                    // Enum.Parse accepts either the member name or its numeric value as text, and
                    // a row without Type uses None.
                    type = (Member2dEdgeType)Enum.Parse(typeof(Member2dEdgeType), typeParam.Value.ToString());
                }

                if (nodeParam != null)
                {
                    // Unlike the start and end nodes, geometry nodes are looked up by name, not by
                    // key.
                    node = project.Nodes.FirstOrDefaultWithName(nodeParam.Value.ToString());
                }



                // Rows whose node cannot be resolved are skipped entirely.
                if (node == null)
                    continue;
                // The table is created only when the first usable row appears, so a member with no
                // resolvable nodes keeps its previous TableOfGeometry. Rows are appended to any
                // existing entries.
                if (member.TableOfGeometry == null)
                    member.TableOfGeometry = new Member2dGeometries();
                member.TableOfGeometry.Add(isSupport, node, type);
            }
        }

        #endregion Public Methods
    }
}
