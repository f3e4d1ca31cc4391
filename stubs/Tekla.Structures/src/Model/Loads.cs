// Stand-in for the CAD host's Open API: Tekla.Structures.Model loads (LoadGroup, Load, LoadPoint, LoadLine).
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class LoadGroup : ModelObject
    {
        public enum LoadGroupType
        {
            Permanent = 0,
            Live = 1,
            Snow = 2,
            Wind = 3,
            Temperature = 4,
            Earthquake = 5,
            Accident = 6,
            Imposed = 7,
            Traffic = 8,
            Rain = 9,
            Impact = 10,
            Miscellaneous = 11,
            Fire = 12,
            Crane = 13,
            Ice = 14,
            Construction = 15,
            Vehicle = 16,
            Braking = 17,
            Centrifugal = 18,
            Maintenance = 19,
            Other = 20
        }

        public enum LoadGroupDirection
        {
            LoadGroupDirectionX = 0,
            LoadGroupDirectionY = 1,
            LoadGroupDirectionZ = 2,
            LoadGroupDirectionXGlobal = 3,
            LoadGroupDirectionYGlobal = 4,
            LoadGroupDirectionZGlobal = 5
        }

        public enum Colors
        {
            Color0 = 0
        }

        public string GroupName { get; set; } = string.Empty;

        public LoadGroupType GroupType { get; set; }

        public LoadGroupDirection Direction { get; set; }

        public Colors Color { get; set; }
    }

    public abstract class Load : ModelObject
    {
        public enum LoadPartNamesEnum
        {
            LOAD_PART_NAMES_INCLUDE = 0,
            LOAD_PART_NAMES_EXCLUDE = 1
        }

        public enum LoadSpanningEnum
        {
            LOAD_SPANNING_SINGLE = 0,
            LOAD_SPANNING_DOUBLE = 1
        }

        public LoadGroup Group { get; set; }

        public Identifier FatherId { get; set; } = new Identifier();

        public bool AutomaticPrimaryAxisWeight { get; set; }

        public double BoundingBoxDx { get; set; }

        public double BoundingBoxDy { get; set; }

        public double BoundingBoxDz { get; set; }

        public double LoadDispersionAngle { get; set; }

        public string PartFilter { get; set; } = string.Empty;

        public LoadPartNamesEnum PartNames { get; set; }

        public Vector PrimaryAxisDirection { get; set; } = new Vector();

        public LoadSpanningEnum Spanning { get; set; }

        public double Weight { get; set; }

        public bool CreateFixedSupportConditionsAutomatically { get; set; }

        /// <summary>A load needs a load group in the model.</summary>
        public override bool Insert() => Group != null && ModelStore.Find(Group.Identifier) != null && base.Insert();
    }

    public class LoadPoint : Load
    {
        public Vector P { get; set; } = new Vector();

        public Vector Moment { get; set; } = new Vector();

        public Point Position { get; set; } = new Point();
    }

    public class LoadLine : Load
    {
        public enum LineLoadFormEnum
        {
            LOAD_FORM_LINE_1 = 0
        }

        public Vector P1 { get; set; } = new Vector();

        public Vector P2 { get; set; } = new Vector();

        public double Torsion1 { get; set; }

        public double Torsion2 { get; set; }

        public Point Position1 { get; set; } = new Point();

        public Point Position2 { get; set; } = new Point();

        public LineLoadFormEnum LoadForm { get; set; }
    }
}
