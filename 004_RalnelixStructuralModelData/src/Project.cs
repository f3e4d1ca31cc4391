/*
 * Root container for one structural model: project-wide settings and counters, one name-keyed
 * ProjectCollectionBase per kind of model object, string-keyed result dictionaries and captioned
 * lists of deleted items. Every collection is created with the Project, so a new project has empty
 * but non-null collections, though public setters let any of them be replaced later. The
 * properties do not read or update one another; keeping collections, counters and flags consistent
 * is left to callers.
 */
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System.Collections.Generic;

namespace Ralnelix.Structural.ModelData
{
    public class Project
    {
        /// <summary>
        /// Setting strings start with fixed defaults; nothing in this class reads or validates
        /// them.
        /// </summary>
        public string LicenceName { get; set; } = "Unknown";
        public string NationalCode { get; set; } = "EC - ENV";
        public string Version { get; set; } = "TORTETRA Engineer 8";
        public StructureType StructureType { get; set; } = Enums.StructureType.GeneralXYZ;

        /// <summary>
        /// Plain counters not derived from Nodes, Members or Members2d; they stay 0 unless set, so
        /// they can differ from those collections' counts.
        /// </summary>
        public int NoOfNodes { get; set; }
        public int NoOfBeams { get; set; }
        public int NoOfSlabs { get; set; }
        
        /// <summary>
        /// Path and file name start as empty strings, not null.
        /// </summary>
        public string ProjectFilePath { get; set; } = string.Empty;
        public string ProjectFileName { get; set; } = string.Empty;
        
        /// <summary>
        /// All four material flags start true and are independent of each other and of
        /// Functionality.
        /// </summary>
        public bool IsConcrete { get; set; } = true;
        public bool IsSteel { get; set; } = true;
        public bool IsTimber { get; set; } = true;
        public bool IsOtherMaterial { get; set; } = true;

        public string Functionality { get; set; } = "Steel";
        public string RevitFileName { get; set; } = string.Empty;

        /// <summary>
        /// Two separate collections of the same CrossSection type; each keys by Name on its own, so
        /// one Name can appear in both and adding to one does not affect the other.
        /// </summary>
        public ProjectCollectionBase<CrossSection> CrossSections { get; set; } = new ProjectCollectionBase<CrossSection>();
        public ProjectCollectionBase<CrossSection> NumericalCrossSections { get; set; } = new ProjectCollectionBase<CrossSection>();

        /// <summary>
        /// Members refer to their StartNode and EndNode as object references; nothing here checks
        /// that those nodes are also stored in Nodes, or that ids are unique across collections.
        /// </summary>
        public ProjectCollectionBase<Node> Nodes { get; set; } = new ProjectCollectionBase<Node>();
        public ProjectCollectionBase<Member> Members { get; set; } = new ProjectCollectionBase<Member>();
        public ProjectCollectionBase<ProfiledSheeting> ProfiledSheetings { get; set; } = new ProjectCollectionBase<ProfiledSheeting>();
        public ProjectCollectionBase<Storey> Storeys { get; set; } = new ProjectCollectionBase<Storey>();

        public ProjectCollectionBase<Member2d> Members2d { get; set; } = new ProjectCollectionBase<Member2d>();
        public ProjectCollectionBase<LoadPanel> LoadPanels { get; set; } = new ProjectCollectionBase<LoadPanel>();
        /// <summary>
        /// Member2dOpenings stores Member2dGeometries objects directly, the same type a Member uses
        /// for TableOfGeometry.
        /// </summary>
        public ProjectCollectionBase<Member2dGeometries> Member2dOpenings { get; set; } = new ProjectCollectionBase<Member2dGeometries>();
        public ProjectCollectionBase<MemberOpening> MemberOpenings { get; set; } = new ProjectCollectionBase<MemberOpening>();
        public ProjectCollectionBase<InternalEdge> InternalEdges { get; set; } = new ProjectCollectionBase<InternalEdge>();

        public ProjectCollectionBase<Material> Materials { get; set; } = new ProjectCollectionBase<Material>();
        public ProjectCollectionBase<DesignInfo> DesignInfos { get; set; } = new ProjectCollectionBase<DesignInfo>();

        public ProjectCollectionBase<LoadCase> LoadCases { get; set; } = new ProjectCollectionBase<LoadCase>();
        public ProjectCollectionBase<LoadGroup> LoadGroups { get; set; } = new ProjectCollectionBase<LoadGroup>();
        public ProjectCollectionBase<LoadCombination> LoadCombinations { get; set; } = new ProjectCollectionBase<LoadCombination>();
        /// <summary>
        /// Load collections are typed by base class, so each can hold objects of any derived type,
        /// and all objects in one collection share a single Name key space.
        /// </summary>
        public ProjectCollectionBase<PointLoadBase> PointLoads { get; set; } = new ProjectCollectionBase<PointLoadBase>();
        public ProjectCollectionBase<LineLoadBase> LineLoads { get; set; } = new ProjectCollectionBase<LineLoadBase>();
        public ProjectCollectionBase<AreaLoadBase> AreaLoads { get; set; } = new ProjectCollectionBase<AreaLoadBase>();

        public ProjectCollectionBase<NodalSupport> NodalSupports { get; set; } = new ProjectCollectionBase<NodalSupport>();
        public ProjectCollectionBase<LineSupport> LineSupports { get; set; } = new ProjectCollectionBase<LineSupport>();
        public ProjectCollectionBase<SlabFoundationSupport> SlabFoundationSupports { get; set; } = new ProjectCollectionBase<SlabFoundationSupport>();

        public ProjectCollectionBase<FoundationBlock> FoundationBlocks { get; set; } = new ProjectCollectionBase<FoundationBlock>();
        public ProjectCollectionBase<MemberHinge> MemberHinges { get; set; } = new ProjectCollectionBase<MemberHinge>();
        public ProjectCollectionBase<Member2dLineHinge> Member2dLineHinges { get; set; } = new ProjectCollectionBase<Member2dLineHinge>();

        public ProjectCollectionBase<SectionOnSlab> SectionsOnSlab { get; set; } = new ProjectCollectionBase<SectionOnSlab>();

        public ProjectCollectionBase<ForceOnSurface> ForcesOnSurface { get; set; } = new ProjectCollectionBase<ForceOnSurface>();
        public ProjectCollectionBase<Member2dInternalForce> Member2dInternalForces { get; set; } = new ProjectCollectionBase<Member2dInternalForce>();

        public ProjectCollectionBase<MaterialCrtBS> MaterialCrtsBS { get; set; } = new ProjectCollectionBase<MaterialCrtBS>();
        public ProjectCollectionBase<Subregion> Subregions { get; set; } = new ProjectCollectionBase<Subregion>();
        public ProjectCollectionBase<ReinforcmentLayerZoneData> ReinforcmentLayerZoneDatas { get; set; } = new ProjectCollectionBase<ReinforcmentLayerZoneData>();
        public ProjectCollectionBase<PracticalReinforcement> PracticalReinforcements { get; set; } = new ProjectCollectionBase<PracticalReinforcement>();
        public ProjectCollectionBase<Stiffener> Stiffeners { get; set; } = new ProjectCollectionBase<Stiffener>();
        public ProjectCollectionBase<RigidArm> RigidArms { get; set; } = new ProjectCollectionBase<RigidArm>();

        public ProjectCollectionBase<SteelReinforcementMesh> SteelReinforcementMeshes { get; set; } = new ProjectCollectionBase<SteelReinforcementMesh>();
        public ProjectCollectionBase<Reinforcement2D> Reinforcements2D { get; set; } = new ProjectCollectionBase<Reinforcement2D>();
        public ProjectCollectionBase<FreeReinforcementBar> FreeReinforcementBars { get; set; } = new ProjectCollectionBase<FreeReinforcementBar>();
        public ProjectCollectionBase<LongReinfTemplate> LongReinfTemplates { get; set; } = new ProjectCollectionBase<LongReinfTemplate>();
        public ProjectCollectionBase<ReinforcementTemplate> ReinforcementTemplates { get; set; } = new ProjectCollectionBase<ReinforcementTemplate>();

        /// <summary>
        /// Layers holds the same Layer type a Member references; nothing requires a member's Layer
        /// to be stored here.
        /// </summary>
        public ProjectCollectionBase<Layer> Layers { get; set; } = new ProjectCollectionBase<Layer>();

        /// <summary>
        /// SubSoils keys by Name, whereas SubsoilDetailsCollection tells sub-soils apart with
        /// IsEqualTo.
        /// </summary>
        public ProjectCollectionBase<SubSoil> SubSoils { get; set; } = new ProjectCollectionBase<SubSoil>();
        public ProjectCollectionBase<SurfaceSupport> SurfaceSupports { get; set; } = new ProjectCollectionBase<SurfaceSupport>();

        /// <summary>
        /// Result dictionaries use plain string keys set by whoever fills them; Dictionary.Add
        /// throws on a duplicate key, unlike ProjectCollectionBase.Add, which skips it.
        /// </summary>
        public Dictionary<string, MemberSurfaceResult> SurfaceResultsCollection { get; set; } = new Dictionary<string, MemberSurfaceResult>();
        public Dictionary<string, MemberLinearResult> LinearResultsCollection { get; set; } = new Dictionary<string, MemberLinearResult>();
        public Dictionary<string, SupportNodalResult> NodalResultsCollection { get; set; } = new Dictionary<string, SupportNodalResult>();

        public Dictionary<string, ResultClass> ResultClassCollection { get; set; } = new Dictionary<string, ResultClass>();

        /// <summary>
        /// Two-level maps: the outer string key picks an inner dictionary and its string key picks
        /// one MemberResult, so reading with the indexer throws KeyNotFoundException if either key
        /// is missing.
        /// </summary>
        public Dictionary<string, Dictionary<string, MemberResult>> LoadCaseLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();
        public Dictionary<string, Dictionary<string, MemberResult>> LoadCombinationLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();
        public Dictionary<string, Dictionary<string, MemberResult>> ResultClassLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();

        /// <summary>
        /// Each deleted-items list gets a fixed caption string and starts empty; nothing here adds
        /// to them when an object is removed from a collection.
        /// </summary>
        public MemberIdNamePairCollection Deleted1dMembers { get; set; } = new MemberIdNamePairCollection("Deleted 1D Members");
        public MemberIdNamePairCollection Deleted2dMembers { get; set; } = new MemberIdNamePairCollection("Deleted 2d Members");
        public MemberIdNamePairCollection Deleted2dOpenings { get; set; } = new MemberIdNamePairCollection("Deleted 2d Openings");
        public MemberIdNamePairCollection DeletedNodes { get; set; } = new MemberIdNamePairCollection("Deleted Nodes");
        public MemberIdNamePairCollection DeletedNodalSupports { get; set; } = new MemberIdNamePairCollection("Deleted Nodal Supports");
        public MemberIdNamePairCollection DeletedMemberHinges { get; set; } = new MemberIdNamePairCollection("Deleted Member Hinges");
        public MemberIdNamePairCollection DeletedRigidArms { get; set; } = new MemberIdNamePairCollection("Deleted Rigid Arms");
        public MemberIdNamePairCollection DeletedPracticalReinforcements { get; set; } = new MemberIdNamePairCollection("Deleted Practical Reinforcements");
    }
}
