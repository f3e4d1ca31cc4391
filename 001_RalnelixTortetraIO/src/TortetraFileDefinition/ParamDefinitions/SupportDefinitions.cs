/*
 * Builds table descriptors that map rigid arms, hinges on 2D member edges, hinges on beams and
 * nodal supports to indexed, named parameter columns. Each ParamDefinition pairs a getter that
 * reads a column value from the object with an optional setter that writes a parsed value back,
 * using the Project to resolve references. Each table's IsValidObject checks that the node or
 * member the object hangs on is set. The private helpers at the end carry the shared setter work:
 * enum parsing of support coordinate values, and lookup of members and nodes by name or key in the
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Tek.Interfaces.DataStructures;
using System.Globalization;
using Ralnelix.Tek.Utilities;
using MemberHinge = Ralnelix.Structural.Analysis.ModelData.MemberHinge;
using System.Xml.Linq;
using Ralnelix.Tek.Resources;


namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    /// <summary>
    /// Every factory method builds and returns a new Table, so a caller that changes a returned
    /// table does not affect the tables that later calls return.
    /// </summary>
    public static class SupportDefinitions
    {
        /// <summary>
        /// Master and Slave are resolved from a plain node key rather than from a reference table,
        /// and IsValidObject rejects an arm unless both lookups found a node. The hinge flags are
        /// written as 1 or 0 and read back as true only for the exact text "1", so "true", " 1" or
        /// "2" all give false.
        /// </summary>
        public static Table<StructuralAnalysisModelData.ProjectObjectBase.RigidArm> GetRigidArmsParamMap()
        {
            return new Table<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>
            {
                TableName = "EP_DataAddStructure.EP_RigidArm.1",
                TableGuid = "12FB9121-7437-4FDB-B00C-6D867D6D817C",
                Name = "Rigid arm",
                ContainerName = "EP_DataAddStructure.EP_RigidArm.1",
                ContainerGuid = "{5A3B44E9-D820-4539-B52E-A2230C78495B}",
                IsValidObject = arm => arm.MasterNode != null && arm.SlaveNode != null,
                Params = new List<ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>>
                {
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>(0, "Name", ParamType.String, pObj => pObj?.Name,
                        (project, pObj, val) => pObj.Name = val.ToString() ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>(1, "Master", ParamType.StructNode, pObj => pObj?.MasterNode,
                        SetMasterNode),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>(2, "Slave", ParamType.StructNode, pObj => pObj?.SlaveNode,
                        SetSlaveNode),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>(3, "Hinge on master", ParamType.Integer, pObj => pObj != null && pObj.HingeOnMaster ? 1 : 0,
                        (project, pObj, val) => pObj.HingeOnMaster = val.ToString().Equals("1") ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.RigidArm>(4, "Hinge on slave", ParamType.Integer, pObj => pObj != null && pObj.HingeOnSlave ? 1 : 0,
                        (project, pObj, val) => pObj.HingeOnSlave = val.ToString().Equals("1") )
                }
            };
        }

        /// <summary>
        /// Column 0 resolves the owning 2D member through a reference table, and each even-numbered
        /// column that follows holds a coordinate type parsed by ParseSupportCoordinationType. Each
        /// stiffness setter unboxes val straight to double, so the incoming object must already be
        /// a boxed double; a boxed int or a string throws InvalidCastException.
        /// </summary>
        public static Table<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge> Get2DLineHingesParamMap()
        {
            return new Table<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>
            {
                TableName = "DataAddTortetra.EP_LineHingeSurface.1",
                TableGuid = "E6071F44-323A-440E-9A63-CAF88762A5CC",
                Name = "Hinges on 2D member edge",
                ContainerName = "DataAddTortetra.EP_LineHingeSurface.1",
                ContainerGuid = "{73A30999-84BB-4326-AB5B-59E401F1EEBA}",
                IsValidObject = hinge => hinge.Member != null,
                Params = new List<ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>>
                {
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(0,"Reference Table", ParamType.Reference, pObj=>GeneralDefinitions.Get2DMemberReferenceTable<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(pObj?.Member.Id, pObj?.Member.Name), SetMember), 
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(1,"Name", ParamType.String, pObj=>pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()), 
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(2,"ux", ParamType.Float, pObj=>pObj?.Ux, (project, pObj, val) => pObj.Ux = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(3,"Stiff - ux", ParamType.Integer, pObj=>pObj.StiffnessUx, (project, pObj, val) => pObj.StiffnessUx = (double)val ), 
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(4,"uy", ParamType.Float, pObj=>pObj?.Uy, (project, pObj, val) => pObj.Uy = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(5,"Stiff - uy", ParamType.Integer, pObj=>pObj.StiffnessUy, (project, pObj, val) => pObj.StiffnessUy = (double)val ), 
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(6,"uz", ParamType.Float, pObj=>pObj?.Uz, (project, pObj, val) => pObj.Uz = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(7,"Stiff - uz", ParamType.Integer, pObj=>pObj.StiffnessUz, (project, pObj, val) => pObj.StiffnessUz = (double)val ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(8,"fix", ParamType.Float, pObj=>pObj?.FiX, (project, pObj, val) => pObj.FiX = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(9,"Stiff - fix", ParamType.Integer, pObj=>pObj.StiffnessFiX, (project, pObj, val) => pObj.StiffnessFiX = (double)val ), 
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(10,"fiy", ParamType.Float, pObj=>pObj?.FiY, (project, pObj, val) => pObj.FiY = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(11,"Stiff - fiy", ParamType.Integer, pObj=>pObj.StiffnessFiY, (project, pObj, val) => pObj.StiffnessFiY = (double)val ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(12,"fiz", ParamType.Float, pObj=>pObj?.FiZ, (project, pObj, val) => pObj.FiZ = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(13,"Stiff - fiz", ParamType.Integer, pObj=>pObj.StiffnessFiZ, (project, pObj, val) => pObj.StiffnessFiZ = (double)val ),
                    new ParamDefinition<StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge>(14,"Edge", ParamType.CustomPar, pObj=>pObj == null? null : new List<CustomAttribute>
                    {
                        new CustomAttribute("v", pObj.Edge.ToString()),
                        new CustomAttribute("t", (pObj.Edge+1).ToString())
                    }, (project, pObj, val) =>
                    {
                        // The as cast yields null, not an exception, when val is some other type.
                        var attributes = val as List<CustomAttribute>;
                        // The attribute name is matched ignoring case, so "T" is also found. When
                        // val is not a list of CustomAttribute or holds no "t" entry, param stays
                        // null and the edge falls back to 0. The "v" value is never read back.
                        var param = (val is List<CustomAttribute> ) ? attributes.FirstOrDefault(x=> x.AttributeName.Equals("t", StringComparison.OrdinalIgnoreCase))?.Value : null; 
                        // The writer stores the edge in "v" and the edge plus one in "t", so this
                        // reads "t" back and subtracts one: an edge written as 2 carries "t" = 3 and
                        // comes back as 2. int.Parse throws if "t" holds text that is not a whole number.
                        pObj.Edge = param != null ? int.Parse(param) - 1 : 0;
                    }  ),
                }
            };
        }

        /// <summary>
        /// Same degree-of-freedom layout as the 2D hinge table, shifted by one to make room for
        /// Position, with the member resolved by name among the project's beam members. UniqueID
        /// has only a getter that makes a new braced GUID on every read, so two reads of one hinge
        /// give different values and nothing is stored on the hinge.
        /// </summary>
        public static Table<MemberHinge> GetHingesParamMap()
        {
            // IsValidObject only checks Member, so a hinge whose member name matched nothing in
            // the project fails it.
            return new Table<MemberHinge>
            {
                TableName = "DataAddTortetra.EP_Hinge.1",
                TableGuid = "6B1BB67B-567E-4FAD-BC2E-326373446D32",
                Name = "Hinges on beam",
                ContainerName = "DataAddTortetra.EP_Hinge.1",
                ContainerGuid = "{56DE8D92-C9D3-11D4-A46B-00C06C542707}",
                IsValidObject = hinge => hinge.Member != null,
                Params = new List<ParamDefinition<MemberHinge>>
                {
                    new ParamDefinition<MemberHinge>(0,"Reference Table", ParamType.Reference, pObj => GeneralDefinitions.GetBeamReferenceTable<MemberHinge>(pObj?.Member.Id,pObj?.Member.Name), SetMember),
                    new ParamDefinition<MemberHinge>(1,"Name", ParamType.String, pObj=>pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()), 
                    new ParamDefinition<MemberHinge>(2,"UniqueID", ParamType.String, pObj=>"{"+Guid.NewGuid()+"}"),
                    new ParamDefinition<MemberHinge>(3,"Position", ParamType.Float, pObj=>pObj?.Position, (project, pObj, val) => pObj.Position = (Enums.HingePosition)Enum.Parse(typeof(Enums.HingePosition), val.ToString()) ),
                    new ParamDefinition<MemberHinge>(4,"ux", ParamType.Float, pObj=>pObj?.Ux, (project, pObj, val) => pObj.Ux = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(5,"Stiff - ux", ParamType.Integer, pObj=>pObj.StiffnessUx, (project, pObj, val) => pObj.StiffnessUx = (double)val ), 
                    new ParamDefinition<MemberHinge>(6,"uy", ParamType.Float, pObj=>pObj?.Uy, (project, pObj, val) => pObj.Uy = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(7,"Stiff - uy", ParamType.Integer, pObj=>pObj.StiffnessUy, (project, pObj, val) => pObj.StiffnessUy = (double)val ), 
                    new ParamDefinition<MemberHinge>(8,"uz", ParamType.Float, pObj=>pObj?.Uz, (project, pObj, val) => pObj.Uz = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(9,"Stiff - uz", ParamType.Integer, pObj=>pObj.StiffnessUz, (project, pObj, val) => pObj.StiffnessUz = (double)val ),
                    new ParamDefinition<MemberHinge>(10,"fix", ParamType.Float, pObj=>pObj?.FiX, (project, pObj, val) => pObj.FiX = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(11,"Stiff - fix", ParamType.Integer, pObj=>pObj.StiffnessFiX, (project, pObj, val) => pObj.StiffnessFiX = (double)val ), 
                    new ParamDefinition<MemberHinge>(12,"fiy", ParamType.Float, pObj=>pObj?.FiY, (project, pObj, val) => pObj.FiY = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(13,"Stiff - fiy", ParamType.Integer, pObj=>pObj.StiffnessFiY, (project, pObj, val) => pObj.StiffnessFiY = (double)val ),
                    new ParamDefinition<MemberHinge>(14,"fiz", ParamType.Float, pObj=>pObj?.FiZ, (project, pObj, val) => pObj.FiZ = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<MemberHinge>(15,"Stiff - fiz", ParamType.Integer, pObj=>pObj.StiffnessFiZ, (project, pObj, val) => pObj.StiffnessFiZ = (double)val ),
                }
            };
        }

        /// <summary>
        /// Indices here skip 1 to 3 and 6, so a column's index is not its position in the list.
        /// Angle has no setter and is written with invariant culture only when positive: 12.5
        /// becomes "12.5" under any locale, while 0 or a negative angle becomes an empty string.
        /// Type and System use Enum.Parse, so an unknown name throws ArgumentException.
        /// </summary>
        public static Table<NodalSupport> GetNodalSupportsParamMap()
        {
            return new Table<NodalSupport>
            {
                TableName = "DataAddSupport.EP_PointSupportPoint.1",
                TableGuid = "DA8176BC-4D4A-43D0-8C62-09DC6B32E290",
                Name = "Supports in node",
                ContainerName = "DataAddSupport.EP_PointSupportPoint.1",
                ContainerGuid = "{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}",
                IsValidObject = spt => spt.Node != null,
                Params = new List<ParamDefinition<NodalSupport>>
                {
                    new ParamDefinition<NodalSupport>(0, "Reference Table", ParamType.Reference, pObj => GeneralDefinitions.GetStructNodeReferenceTable<NodalSupport>(pObj?.Node.Id, pObj?.Node.Name), SetNode),
                    new ParamDefinition<NodalSupport>(4, "Name", ParamType.String, pObj => pObj?.Name,
                        (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<NodalSupport>(5, "Type", ParamType.Float, pObj => pObj?.Type,
                        (project, pObj, val) => pObj.Type = (Enums.SupportType)Enum.Parse(typeof(Enums.SupportType), val.ToString())),
                    new ParamDefinition<NodalSupport>(7, "Angle [deg]", ParamType.String, pObj => pObj != null && pObj.Angle > 0.00 ? pObj.Angle.ToString(CultureInfo.InvariantCulture) : "" ),
                    new ParamDefinition<NodalSupport>(8, "X", ParamType.Float, pObj => pObj?.X, (project, pObj, val) => pObj.X = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(9, "Stiff - X", ParamType.Integer, pObj => pObj?.StiffnessX, (project, pObj, val) => pObj.StiffnessX = (double)val ),
                    new ParamDefinition<NodalSupport>(10, "Y", ParamType.Float, pObj => pObj?.Y, (project, pObj, val) => pObj.Y = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(11, "Stiff - Y", ParamType.Integer, pObj => pObj?.StiffnessY, (project, pObj, val) => pObj.StiffnessY = (double)val ),
                    new ParamDefinition<NodalSupport>(12, "Z", ParamType.Float, pObj => pObj?.Z, (project, pObj, val) => pObj.Z = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(13, "Stiff - Z", ParamType.Integer, pObj => pObj?.StiffnessZ, (project, pObj, val) => pObj.StiffnessZ = (double)val ),
                    new ParamDefinition<NodalSupport>(14, "Rx", ParamType.Float, pObj => pObj?.RX, (project, pObj, val) => pObj.RX = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(15, "Stiff - Rx", ParamType.Integer, pObj => pObj?.StiffnessRX, (project, pObj, val) => pObj.StiffnessRX = (double)val ),
                    new ParamDefinition<NodalSupport>(16, "Ry", ParamType.Float, pObj => pObj?.RY, (project, pObj, val) => pObj.RY = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(17, "Stiff - Ry", ParamType.Integer, pObj => pObj?.StiffnessRY, (project, pObj, val) => pObj.StiffnessRY = (double)val ),
                    new ParamDefinition<NodalSupport>(18, "Rz", ParamType.Float, pObj => pObj?.RZ, (project, pObj, val) => pObj.RZ = ParseSupportCoordinationType(val) ),
                    new ParamDefinition<NodalSupport>(19, "Stiff - Rz", ParamType.Integer, pObj => pObj?.StiffnessRZ, (project, pObj, val) => pObj.StiffnessRZ = (double)val ),
                    new ParamDefinition<NodalSupport>(20, "System", ParamType.Float, pObj => pObj?.System, (project, pObj, val) => pObj.System = (Enums.SupportSystem)Enum.Parse(typeof(Enums.SupportSystem), val.ToString()))
                }
            };
        }

        /// <summary>
        /// Shared by every translational and rotational column in the hinge and nodal support
        /// tables. Enum.Parse matches a member name with exact case, or takes a numeric string and
        /// returns that value even when no member defines it. An unknown name throws
        /// ArgumentException, and a null val throws NullReferenceException at ToString.
        /// </summary>
        private static Enums.SupportCoordinateType ParseSupportCoordinationType(object val)
        {
            return (Enums.SupportCoordinateType) Enum.Parse(typeof (Enums.SupportCoordinateType), val.ToString());
        }

        /// <summary>
        /// The reference column hands over a dictionary of parameter rows. Only the first entry is
        /// read, and the last parameter in its row is taken as the 2D member's name. For a first
        /// row ending in "S1", the hinge gets the member named "S1" from project.Members2d.
        /// </summary>
        private static void SetMember(Project project, StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge hinge, object val)
        {
            var pars = val as Dictionary<int, List<Parameter>>;
            // A missing, wrongly typed or empty dictionary returns early and leaves Member as it
            // was, so IsValidObject decides whether the hinge is kept.
            if (pars == null || !pars.Any()) return;
            // Rows after the first are ignored; a second referenced member has no effect.
            var firstRow = pars.First().Value;
            // This relies on the name being the last parameter. An empty row makes Last throw
            // InvalidOperationException, and a null value makes ToString throw.
            hinge.Member = project.Members2d.FirstOrDefaultWithName<Member2d>(firstRow.Last().Value.ToString());
        }

        /// <summary>
        /// Same steps as the 2D overload, but the name is looked up among project.Members, so a 2D
        /// member's name does not match here. C# picks this overload over the 2D one from the row
        /// type of the table that passes it.
        /// </summary>
        private static void SetMember(Project project, MemberHinge hinge, object val)
        {
            var pars = val as Dictionary<int, List<Parameter>>;
            if (pars == null || !pars.Any()) return;
            var firstRow = pars.First().Value;
            // The guard above only protects against an empty dictionary. An empty first row still
            // throws in Last.
            hinge.Member = project.Members.FirstOrDefaultWithName<Member>(firstRow.Last().Value.ToString());
        }


        /// <summary>
        /// Resolves the supported node the same way the member setters do: the last parameter of
        /// the first row names a node in project.Nodes. Rows after the first are ignored.
        /// </summary>
        private static void SetNode(Project project, NodalSupport nodalSupport, object val)
        {
            var pars = val as Dictionary<int, List<Parameter>>;
            // Returning early leaves Node untouched, so a support whose reference is missing or
            // empty fails IsValidObject if Node was still null.
            if (pars == null || !pars.Any()) return;
            var firstRow = pars.First().Value;
            // Depends on the reference table putting the node name last, as the member setters do
            // for member names.
            nodalSupport.Node = project.Nodes.FirstOrDefaultWithName<Node>(firstRow.Last().Value.ToString());
        }

        /// <summary>
        /// Unlike SetNode, the value here is plain text holding a node key, not a reference
        /// dictionary.
        /// </summary>
        private static void SetMasterNode(Project project, StructuralAnalysisModelData.ProjectObjectBase.RigidArm arg2, object arg3)
        {
            // The project's nodes are scanned as key and value pairs, and each key is compared
            // with the trimmed text using ordinal, case-sensitive Equals, so " N3 " matches key
            // "N3" but "n3" does not. With no match, FirstOrDefault returns a default pair whose
            // Value is null, so MasterNode is overwritten with null. An entry that is not a Node
            // also gives null through the as cast.
            arg2.MasterNode = ((IEnumerable<KeyValuePair<string, ProjectObjectBase>>)project.Nodes).FirstOrDefault(x => x.Key.Equals(arg3.ToString().Trim())).Value as Node;
        }

        /// <summary>
        /// Mirrors SetMasterNode for the other end of the arm. Both must find a node for
        /// IsValidObject to accept the arm.
        /// </summary>
        private static void SetSlaveNode(Project project, StructuralAnalysisModelData.ProjectObjectBase.RigidArm arg2, object arg3)
        {
            // Same trimmed, case-sensitive key match. A missing key sets SlaveNode to null rather
            // than keeping an earlier value.
            arg2.SlaveNode = ((IEnumerable<KeyValuePair<string, ProjectObjectBase>>) project.Nodes).FirstOrDefault(x => x.Key.Equals(arg3.ToString().Trim())).Value as Node;
        }
    }
}
