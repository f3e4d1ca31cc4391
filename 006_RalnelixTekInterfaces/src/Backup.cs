/*
 * Defines the records a backup keeps for each exchanged object, the change checks between two
 * records, Guid-keyed collections of them, and the container that is serialized. Each record kind
 * overrides IsEqual to compare its own fields after the base type-and-name check, and records that
 * hold nodes compare those nodes by value in list order. SynchronizationData keeps two views of
 * the same records: Guid-keyed collections that XmlSerializer skips, and typed lists that it
 * writes and reads. LoadFromList must run after reading and LoadIntoList before writing, or the
 * two views differ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// What the backup remembers of one exchanged object: the CAD GUID (Guid), the exchange id and
    /// name. IsEqual tells whether the object changed since the last exchange.
    /// </summary>
    public abstract class Detail
    {
        public string Guid { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The entity name shown in messages (a key of EntityNameToDisplayNameConverter).
        /// </summary>
        [XmlIgnore]
        public virtual string DisplayName => GetType().Name.Replace("Detail", "");

        /// <summary>
        /// The base check requires the same runtime type and the same Name. Guid and Id are not
        /// compared, so two records that differ only in those count as equal. Types without an
        /// override, such as CrossSectionDetail and MaterialDetail, are compared only this way.
        /// </summary>
        public virtual bool IsEqual(Detail other)
        {
            return other != null && other.GetType() == GetType() && string.Equals(Name, other.Name);
        }

        /// <summary>
        /// Two null nodes are equal, but a null on one side only is not, because IsEqual(null)
        /// returns false.
        /// </summary>
        protected static bool SameNode(NodeDetail node, NodeDetail other) => node == null ? other == null : node.IsEqual(other);

        /// <summary>
        /// The lists must match in length and pairwise in order, so the same nodes in another order
        /// count as changed. Two null lists are equal, but one null list is not equal to an empty
        /// one.
        /// </summary>
        protected static bool SameNodes(List<NodeDetail> nodes, List<NodeDetail> others)
        {
            if (nodes == null || others == null)
                return nodes == others;
            return nodes.Count == others.Count && nodes.Zip(others, (a, b) => a.IsEqual(b)).All(x => x);
        }
    }

    public class NodeDetail : Detail
    {
        /// <summary>
        /// Coordinates are compared exactly with ==, so any difference, however small, marks the
        /// node as changed.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is NodeDetail o && X == o.X && Y == o.Y && Z == o.Z;
    }

    public class MemberDetail : Detail
    {
        public string CrossSection { get; set; }
        public string Material { get; set; }
        public double Rotation { get; set; }
        public double Ey { get; set; }
        public double Ez { get; set; }
        /// <summary>
        /// Starts empty, so SameNodes sees an empty list rather than null when no nodes were added.
        /// </summary>
        public List<NodeDetail> Nodes { get; set; } = new List<NodeDetail>();
        public string Role { get; set; }

        /// <summary>
        /// Example: two members equal in every field but with nodes [A, B] and [B, A] give false,
        /// because SameNodes compares by position.
        /// </summary>
        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is MemberDetail o && CrossSection == o.CrossSection && Material == o.Material
            && Rotation == o.Rotation && Ey == o.Ey && Ez == o.Ez && Role == o.Role && SameNodes(Nodes, o.Nodes);
    }

    public class Member2DDetail : Detail
    {
        public string Material { get; set; }
        public double Ez { get; set; }
        public double Thickness { get; set; }
        public Member2dAlignment SystemLineAlignment { get; set; }
        public List<NodeDetail> Nodes { get; set; } = new List<NodeDetail>();
        public string Role { get; set; }

        /// <summary>
        /// Besides the shared Name and type check, a plate counts as unchanged only when its
        /// material, offset, thickness, alignment, role and every node in order all match.
        /// </summary>
        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is Member2DDetail o && Material == o.Material && Ez == o.Ez && Thickness == o.Thickness
            && SystemLineAlignment == o.SystemLineAlignment && Role == o.Role && SameNodes(Nodes, o.Nodes);
    }

    public class SupportDetail : Detail
    {
        public SupportCoordinateType X { get; set; }
        public SupportCoordinateType Y { get; set; }
        public SupportCoordinateType Z { get; set; }
        public SupportCoordinateType RX { get; set; }
        public SupportCoordinateType RY { get; set; }
        public SupportCoordinateType RZ { get; set; }
        public double StiffnessX { get; set; }
        public double StiffnessY { get; set; }
        public double StiffnessZ { get; set; }
        public double StiffnessRX { get; set; }
        public double StiffnessRY { get; set; }
        public double StiffnessRZ { get; set; }
        /// <summary>
        /// The supported node, compared through SameNode, so both sides may be null.
        /// </summary>
        public NodeDetail Node { get; set; }

        /// <summary>
        /// Replaces the default, which would be "Support", with the key "NodalSupport".
        /// </summary>
        public override string DisplayName => "NodalSupport";

        /// <summary>
        /// Each of the six fixity kinds and each of the six stiffness values must match exactly.
        /// </summary>
        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is SupportDetail o && X == o.X && Y == o.Y && Z == o.Z && RX == o.RX && RY == o.RY && RZ == o.RZ
            && StiffnessX == o.StiffnessX && StiffnessY == o.StiffnessY && StiffnessZ == o.StiffnessZ
            && StiffnessRX == o.StiffnessRX && StiffnessRY == o.StiffnessRY && StiffnessRZ == o.StiffnessRZ
            && SameNode(Node, o.Node);
    }

    public class MemberHingeDetail : Detail
    {
        public HingePosition Position { get; set; }
        public SupportCoordinateType FiX { get; set; }
        public SupportCoordinateType FiY { get; set; }
        public SupportCoordinateType FiZ { get; set; }
        public SupportCoordinateType UX { get; set; }
        public SupportCoordinateType UY { get; set; }
        public SupportCoordinateType UZ { get; set; }
        public double StiffnessFiX { get; set; }
        public double StiffnessFiY { get; set; }
        public double StiffnessFiZ { get; set; }
        public double StiffnessUX { get; set; }
        public double StiffnessUY { get; set; }
        public double StiffnessUZ { get; set; }

        /// <summary>
        /// Compares the position plus six fixity kinds and six stiffness values. The hinge record
        /// holds no node, so no node is compared here.
        /// </summary>
        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is MemberHingeDetail o && Position == o.Position
            && FiX == o.FiX && FiY == o.FiY && FiZ == o.FiZ && UX == o.UX && UY == o.UY && UZ == o.UZ
            && StiffnessFiX == o.StiffnessFiX && StiffnessFiY == o.StiffnessFiY && StiffnessFiZ == o.StiffnessFiZ
            && StiffnessUX == o.StiffnessUX && StiffnessUY == o.StiffnessUY && StiffnessUZ == o.StiffnessUZ;
    }

    /// <summary>
    /// A rigid arm between two nodes; despite their names MasterGuid and SlaveGuid hold the nodes.
    /// </summary>
    public class RigidArmDetail : Detail
    {
        public NodeDetail MasterGuid { get; set; }
        public NodeDetail SlaveGuid { get; set; }

        /// <summary>
        /// Each end node is compared only with the node in the same slot, so swapping them counts
        /// as a change.
        /// </summary>
        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is RigidArmDetail o
            && SameNode(MasterGuid, o.MasterGuid)
            && SameNode(SlaveGuid, o.SlaveGuid);
    }

    public class OpeningDetail : Detail
    {
        /// <summary>
        /// The opening's outline, which SameNodes compares in order.
        /// </summary>
        public List<NodeDetail> Nodes { get; set; } = new List<NodeDetail>();

        public override bool IsEqual(Detail other) =>
            base.IsEqual(other) && other is OpeningDetail o && SameNodes(Nodes, o.Nodes);
    }

    /// <summary>
    /// Has no IsEqual override, so two cross-section records are equal when their Name matches,
    /// whatever the section strings and flags hold.
    /// </summary>
    public class CrossSectionDetail : Detail
    {
        public string TeklaSection { get; set; }
        public string TortetraSection { get; set; }
        public bool IsGeneral { get; set; }
        public bool IsNumerical { get; set; }
    }

    /// <summary>
    /// Also compared by Name only, so TortetraMaterial and IsUnknown do not affect IsEqual.
    /// </summary>
    public class MaterialDetail : Detail
    {
        public string TortetraMaterial { get; set; }
        public bool IsUnknown { get; set; }
    }

    /// <summary>
    /// Reinforcement created in the CAD model for a host member (HostGuid: the host's GUID).
    /// </summary>
    public abstract class HostedDetail : Detail
    {
        /// <summary>
        /// The host part's GUID, kept separate from the record's own Guid, which identifies the
        /// reinforcement itself.
        /// </summary>
        public string HostGuid { get; set; }
    }

    public class ReinforcementDetail : HostedDetail
    {
    }

    public class Reinforcement2DDetail : HostedDetail
    {
        /// <summary>
        /// Replaces the default "Reinforcement2D" with the key "RebarMesh".
        /// </summary>
        public override string DisplayName => "RebarMesh";
    }

    public class FreeBarDetail : HostedDetail
    {
        public override string DisplayName => "SingleRebar";
    }

    public class PradDetail : HostedDetail
    {
    }

    /// <summary>
    /// Derives from Detail rather than HostedDetail and adds PradId and PradName, but is compared
    /// by Name only.
    /// </summary>
    public class PradMemberDetail : Detail
    {
        public int PradId { get; set; }
        public string PradName { get; set; }
    }

    /// <summary>
    /// Details keyed by Guid (ignoring case), in the order added. Adding a Guid again replaces the
    /// entry.
    /// </summary>
    public class DetailsCollection : IEnumerable<Detail>
    {
        /// <summary>
        /// Keys ignore case, so a GUID in upper case and the same GUID in lower case map to the
        /// same entry.
        /// </summary>
        private readonly Dictionary<string, Detail> _details = new Dictionary<string, Detail>(StringComparer.OrdinalIgnoreCase);

        public IEnumerable<Detail> Values => _details.Values;

        /// <summary>
        /// Throws KeyNotFoundException for a missing key and ArgumentNullException for null, so
        /// call ContainsKey first.
        /// </summary>
        public Detail this[string guid] => _details[guid];

        /// <summary>
        /// Returns false for null instead of throwing.
        /// </summary>
        public bool ContainsKey(string guid) => guid != null && _details.ContainsKey(guid);

        /// <summary>
        /// Uses assignment rather than Add, so a repeated Guid replaces the earlier record. A null
        /// Guid is stored under the empty key, so all records with a null Guid share one slot.
        /// </summary>
        public void Add(Detail detail) => _details[detail.Guid ?? ""] = detail;

        /// <summary>
        /// Returns false for null or for a Guid that is not present.
        /// </summary>
        public bool Remove(string guid) => guid != null && _details.Remove(guid);

        public IEnumerator<Detail> GetEnumerator() => _details.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// These subclasses only give the collections typed names. They accept any Detail, and
    /// LoadIntoList filters their contents by type.
    /// </summary>
    public class CrossSectionDetails : DetailsCollection { }
    public class MaterialDetails : DetailsCollection { }
    public class ReinforcementDetails : DetailsCollection { }
    public class Reinforcement2DDetails : DetailsCollection { }
    public class FreeBarDetails : DetailsCollection { }
    public class PradDetails : DetailsCollection { }
    public class PradMemberDetails : DetailsCollection { }

    /// <summary>
    /// The backup file (tortetra.backup) of a CAD model. The keyed collections are what the code
    /// works on; the *List properties are what is written. LoadFromList fills the collections from
    /// the lists after reading; LoadIntoList fills the lists before writing.
    /// </summary>
    public class SynchronizationData
    {
        /// <summary>
        /// Working collections. XmlIgnore keeps them out of the file, so after deserialization they
        /// stay empty until LoadFromList runs.
        /// </summary>
        [XmlIgnore] public DetailsCollection Beams { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection Plates { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection Supports { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection Hinges { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection RigidArms { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection Openings2D { get; set; } = new DetailsCollection();
        [XmlIgnore] public DetailsCollection Nodes { get; set; } = new DetailsCollection();
        [XmlIgnore] public CrossSectionDetails CrossSections { get; set; } = new CrossSectionDetails();
        [XmlIgnore] public MaterialDetails Materials { get; set; } = new MaterialDetails();
        [XmlIgnore] public ReinforcementDetails Reinforcements { get; set; } = new ReinforcementDetails();
        [XmlIgnore] public Reinforcement2DDetails Reinforcement2Ds { get; set; } = new Reinforcement2DDetails();
        [XmlIgnore] public FreeBarDetails FreeBars { get; set; } = new FreeBarDetails();
        [XmlIgnore] public PradDetails Prads { get; set; } = new PradDetails();
        [XmlIgnore] public PradMemberDetails PradMembers { get; set; } = new PradMemberDetails();

        /// <summary>
        /// Serialized lists. After LoadIntoList they hold new List instances, not the ones that
        /// were set before.
        /// </summary>
        public List<MemberDetail> BeamsList { get; set; } = new List<MemberDetail>();
        public List<Member2DDetail> PlatesList { get; set; } = new List<Member2DDetail>();
        public List<SupportDetail> SupportsList { get; set; } = new List<SupportDetail>();
        public List<MemberHingeDetail> HingesList { get; set; } = new List<MemberHingeDetail>();
        public List<RigidArmDetail> RigidArmsList { get; set; } = new List<RigidArmDetail>();
        public List<OpeningDetail> Openings2DList { get; set; } = new List<OpeningDetail>();
        public List<NodeDetail> NodesList { get; set; } = new List<NodeDetail>();
        public List<CrossSectionDetail> CrossSectionList { get; set; } = new List<CrossSectionDetail>();
        public List<MaterialDetail> MaterialsList { get; set; } = new List<MaterialDetail>();
        public List<ReinforcementDetail> ReinforcementsList { get; set; } = new List<ReinforcementDetail>();
        public List<Reinforcement2DDetail> Reinforcement2DsList { get; set; } = new List<Reinforcement2DDetail>();
        public List<FreeBarDetail> FreeBarsList { get; set; } = new List<FreeBarDetail>();
        public List<PradDetail> PradsList { get; set; } = new List<PradDetail>();
        public List<PradMemberDetail> PradMembersList { get; set; } = new List<PradMemberDetail>();

        /// <summary>
        /// Adds each list entry to its collection without clearing it first. Records with a Guid
        /// already present replace the old entry, and any other entries already in the collection
        /// remain. A null list is treated as empty.
        /// </summary>
        public void LoadFromList()
        {
            Fill(Beams, BeamsList);
            Fill(Plates, PlatesList);
            Fill(Supports, SupportsList);
            Fill(Hinges, HingesList);
            Fill(RigidArms, RigidArmsList);
            Fill(Openings2D, Openings2DList);
            Fill(Nodes, NodesList);
            Fill(CrossSections, CrossSectionList);
            Fill(Materials, MaterialsList);
            Fill(Reinforcements, ReinforcementsList);
            Fill(Reinforcement2Ds, Reinforcement2DsList);
            Fill(FreeBars, FreeBarsList);
            Fill(Prads, PradsList);
            Fill(PradMembers, PradMembersList);
        }

        /// <summary>
        /// Rebuilds every list from its collection. OfType drops records of any other type, so a
        /// NodeDetail added to Beams, for example, is not written to BeamsList.
        /// </summary>
        public void LoadIntoList()
        {
            BeamsList = Beams.OfType<MemberDetail>().ToList();
            PlatesList = Plates.OfType<Member2DDetail>().ToList();
            SupportsList = Supports.OfType<SupportDetail>().ToList();
            HingesList = Hinges.OfType<MemberHingeDetail>().ToList();
            RigidArmsList = RigidArms.OfType<RigidArmDetail>().ToList();
            Openings2DList = Openings2D.OfType<OpeningDetail>().ToList();
            NodesList = Nodes.OfType<NodeDetail>().ToList();
            CrossSectionList = CrossSections.OfType<CrossSectionDetail>().ToList();
            MaterialsList = Materials.OfType<MaterialDetail>().ToList();
            ReinforcementsList = Reinforcements.OfType<ReinforcementDetail>().ToList();
            Reinforcement2DsList = Reinforcement2Ds.OfType<Reinforcement2DDetail>().ToList();
            FreeBarsList = FreeBars.OfType<FreeBarDetail>().ToList();
            PradsList = Prads.OfType<PradDetail>().ToList();
            PradMembersList = PradMembers.OfType<PradMemberDetail>().ToList();
        }

        /// <summary>
        /// Generic only so it can accept each typed list. Every entry goes through
        /// DetailsCollection.Add and follows its Guid rules.
        /// </summary>
        private static void Fill<T>(DetailsCollection collection, IEnumerable<T> list) where T : Detail
        {
            foreach (var detail in list ?? Enumerable.Empty<T>())
                collection.Add(detail);
        }
    }
}
