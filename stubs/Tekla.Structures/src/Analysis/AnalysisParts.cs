// Stand-in for the CAD host's Open API: Tekla.Structures.Analysis content of an analysis model (AnalysisPart with its bars,
// areas, material, cross-section, end conditions and position properties; AnalysisNode, AnalysisNodeLink, AnalysisSupport,
// AnalysisConnectivity, AnalysisLoadCombination). Plain data that the analysis model holds.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisPart : AnalysisObject
    {
        public AnalysisPart()
        {
            AnalysisObjectType = AnalysisObjectEnum.ANALYSIS_PART;
        }

        /// <summary>Identifier of the model part this analysis part stands for.</summary>
        public Identifier PartID { get; set; } = new Identifier();

        public string PartName { get; set; } = string.Empty;

        public AnalysisMaterial Material { get; set; } = new AnalysisMaterial();

        public AnalysisCrossSection Profile { get; set; } = new AnalysisCrossSection();

        public List<AnalysisBar> AnalysisBars { get; set; } = new List<AnalysisBar>();

        public List<AnalysisArea> AnalysisAreas { get; set; } = new List<AnalysisArea>();

        public AnalysisPartBarAttributes AnalysisPartBarAttributes { get; set; } = new AnalysisPartBarAttributes();

        public AnalysisPartPositionProperties AnalysisPartPositionProperties { get; set; } = new AnalysisPartPositionProperties();

        public AnalysisPartAnalysisProperties AnalysisPartAnalysisProperties { get; set; } = new AnalysisPartAnalysisProperties();
    }

    public class AnalysisMaterial
    {
        public enum MaterialTypeEnum
        {
            Undefined = 0,
            Steel = 1,
            Concrete = 2,
            Timber1 = 3
        }

        public string Name { get; set; } = string.Empty;

        public MaterialTypeEnum MaterialType { get; set; }
    }

    public class AnalysisCrossSection
    {
        public string Name { get; set; } = string.Empty;

        public List<AnalysisSubSection> AnalysisSubSections { get; set; } = new List<AnalysisSubSection>();
    }

    public class AnalysisSubSection
    {
        public enum AnalysisSubSectionTypeEnum
        {
            UNKNOWN = 0,
            I_SECTION,
            UNSYMMETRIC_I_SECTION,
            L_SECTION,
            EQUAL_L_SECTION,
            UNEQUAL_L_SECTION,
            Z_SECTION,
            U_SECTION,
            TAPERED_U_SECTION,
            C_SECTION,
            T_SECTION,
            INVERTED_T_SECTION,
            RECTANGLE,
            RECTANGULAR_HOLLOW_SECTION,
            CIRCLE,
            CIRCULAR_HOLLOW_SECTION
        }

        public enum AnalysisSubSectionSubTypeEnum
        {
            NONE = 0,
            L_EQUAL_LEGS,
            L_UNEQUAL_LEGS
        }

        public AnalysisSubSectionTypeEnum Type { get; set; }

        public AnalysisSubSectionSubTypeEnum SubType { get; set; }

        /// <summary>The section outline.</summary>
        public List<Point> Points { get; set; } = new List<Point>();
    }

    public class AnalysisBar
    {
        public AnalysisLabel Label { get; set; } = new AnalysisLabel();

        public List<AnalysisPosition> Positions { get; set; } = new List<AnalysisPosition>();

        public AnalysisCurvature Curvature { get; set; } = new AnalysisCurvature();
    }

    public class AnalysisCurvature
    {
        /// <summary>0 for a straight bar.</summary>
        public double Radius { get; set; }

        public Vector RadiusDirection { get; set; } = new Vector();
    }

    public class AnalysisLabel
    {
        public int Number { get; set; }
    }

    public class AnalysisPosition
    {
        public AnalysisNode Node { get; set; }
    }

    public class AnalysisArea
    {
        public double Thickness { get; set; }

        public AnalysisPolygon Area { get; set; } = new AnalysisPolygon();

        public List<AnalysisPolygon> AreaHoles { get; set; } = new List<AnalysisPolygon>();
    }

    public class AnalysisPolygon
    {
        public List<AnalysisPosition> Positions { get; set; } = new List<AnalysisPosition>();

        public List<AnalysisEdge> Edges { get; set; } = new List<AnalysisEdge>();
    }

    public class AnalysisEdge
    {
        public AnalysisConnectivity Connectivity { get; set; } = new AnalysisConnectivity();
    }

    public class AnalysisPartBarAttributes
    {
        public AnalysisPartEnd BarStartCondition { get; set; } = new AnalysisPartEnd();

        public AnalysisPartEnd BarEndCondition { get; set; } = new AnalysisPartEnd();
    }

    public class AnalysisPartEnd
    {
        public AnalysisConnectivity Connectivity { get; set; } = new AnalysisConnectivity();
    }

    public class AnalysisPartPositionProperties
    {
        public enum AxisLocationEnum
        {
            Undefined = -1,
            NEUTRAL_AXIS = 0,
            Center = 0,
            ReferenceAxis,
            BasedOnReferenceAxis,
            UpperLeft,
            UpperMiddle,
            UpperRight,
            Middle,
            MiddleMiddle,
            MiddleTHenK,
            MiddleTop,
            TopMiddle,
            LowerLeft,
            LowerMiddle,
            LowerRight,
            BackTopLeft,
            BackTopRight,
            BottomRight
        }

        public AxisLocationEnum AxisLocation { get; set; }

        /// <summary>Offset of the analysis axis in the part's Y and Z.</summary>
        public Vector AxisOffset { get; set; } = new Vector();

        public AnalysisModel.KeepAxisEnum KeepAxis { get; set; }
    }

    public class AnalysisPartAnalysisProperties
    {
        public enum AnalysisClassEnum
        {
            BEAM = 0,
            COLUMN = 1
        }

        public AnalysisClassEnum AnalysisClass { get; set; }
    }

    public class AnalysisNode : AnalysisObject
    {
        public AnalysisNode()
        {
            AnalysisObjectType = AnalysisObjectEnum.ANALYSIS_NODE;
        }

        public Vector Position { get; set; } = new Vector();

        public AnalysisLabel Label { get; set; } = new AnalysisLabel();

        public AnalysisSupport Support { get; set; } = new AnalysisSupport();

        public bool IsUserNode { get; set; }

        public bool IsUserSupport { get; set; }
    }

    public class AnalysisNodeLink : AnalysisObject
    {
        public AnalysisNodeLink()
        {
            AnalysisObjectType = AnalysisObjectEnum.RIG_ARM;
        }

        public AnalysisNode StartNode { get; set; }

        public AnalysisNode EndNode { get; set; }

        public AnalysisConnectivity StartConnectivity { get; set; } = new AnalysisConnectivity();

        public AnalysisConnectivity EndConnectivity { get; set; } = new AnalysisConnectivity();

        public bool IsUserNodeLink { get; set; }

        public bool IsUserConnectivity { get; set; }
    }

    public class AnalysisSupport
    {
        public enum SupportEnum
        {
            NO_SUPPORT = 0,
            SUPPORT_FIXED = 1,
            SUPPORT_FREE = 2,
            SUPPORT_RIGID = 3
        }

        /// <summary>Six directions: UX, UY, UZ, RX, RY, RZ.</summary>
        public SupportEnum[] Support { get; set; } = new SupportEnum[6];

        public double[] Spring { get; set; } = new double[6];
    }

    public class AnalysisConnectivity
    {
        public enum ConnectivityEnum
        {
            MEMBER_FIXED = 0,
            Fixed = 0,
            MEMBER_FREE = 1,
            MEMBER_RIGID = 2,
            MEMBER_BY_SPRING = 3,
            TEK_XM_S_CON_3 = 4
        }

        /// <summary>Six directions: UX, UY, UZ, RX, RY, RZ.</summary>
        public ConnectivityEnum[] Connectivity { get; set; } = new ConnectivityEnum[6];

        public double[] Spring { get; set; } = new double[6];
    }

    public class AnalysisLoadCombination : AnalysisObject
    {
        public enum LoadCombinationEnum
        {
            SLS_CHARACTERISTIC = 0,
            ALS_B = 1
        }

        public AnalysisLoadCombination()
        {
            AnalysisObjectType = AnalysisObjectEnum.ANALYSIS_LOAD_COMBINATION;
        }
    }
}
