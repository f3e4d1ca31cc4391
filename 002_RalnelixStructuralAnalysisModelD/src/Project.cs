using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase;
using Ralnelix.Structural.Analysis.ModelData.Enums;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Summary description for Project.
	/// </summary>
	public class Project
	{
		#region Properties
		/// <summary>
		///Contains the name of the licence which was used to generate the Project  
		///See Getting-Started -> Licence types
		///
		///Valid Values :
		///
		///Detail for statical licences 
		///
		///EngineerBasic
		///EngineerAdvanced
		///
		///VABasic 
		///VAAdvanced
		///
		///TimberBasic
		///TimberAdvanced
		///
		///Unknown
		/// </summary>		
		public String LicenceName { get; set; } = "Unknown";
		/// <summary>
		///Contains the national code of the project
		///This string describes the used national norm.
		///Not specified: Unknown
		/// </summary>		
		public String NationalCode { get; set; } = "EC - ENV";
		/// <summary>
		///Contains the version of the program
		///TORTETRA Engineer 2009.2
		///should also be usable for other applications
		///
		///Unknown;
		/// </summary>		
		public String Version { get; set; } = "TORTETRA Engineer 8";
		/// <summary>
		///Contains the type of the analytical model in Engineer
		///This type is based on degrees of freedom and can take the next values:
		///FramedXY FramedXZ Framed3Dxyz Framed3Dxyϕz GeneralXYZ 
		///
		///See Structure-Type
		/// </summary>		
		public Ralnelix.Structural.Analysis.ModelData.Enums.StructureType StructureType { get; set; } = Ralnelix.Structural.Analysis.ModelData.Enums.StructureType.GeneralXYZ;
		/// <summary>
		///Includes the Project file path
		/// </summary>		
		public string ProjectFilePath { get; set; } = string.Empty;
		/// <summary>
		///Includes the Project file name
		/// </summary>		
		public string ProjectFileName { get; set; } = string.Empty;
		/// <summary>
		///Indicates whether the materials of the Project are of type concrete or not.
		/// </summary>
		public bool IsConcrete { get; set; } = true;
		/// <summary>
		///Indicates whether the materials  of the Project are of type steel or not.
		/// </summary>
		public bool IsSteel { get; set; } = true;
		/// <summary>
		/// indicates whether the materials of the project are of type wood or not.
		/// </summary>
		public bool IsTimber { get; set; } = true;
		/// <summary>
		/// indicated whether the materials of the project are of type material other than,
		/// concrete, steel or timber
		/// </summary>
		public bool IsOtherMaterial { get; set; } = true;
		/// <summary>
		///Specifies for what functionality the software will be used.
		///For example : Steel, Timber, Building Viewer, Structural Engineer
		///
		///Unknown
		/// </summary>		
		public String Functionality { get; set; } = "Steel";
		/// <summary>
		///Name of the Revit Structural File from which 
		///the check performed by the CheckProject  method was started.
		///if the project is shared, the RevitFileName 
		///is specified bay the BIM360 , BIM360 Path. and 
		///Project GUID
		/// </summary>
		public string RevitFileName { get; set; } = string.Empty;
		/// <summary>
		///The amount of the analytical nodes in the original model.
		/// </summary>
		public int NoOfNodes { get; set; } = 0;
		/// <summary>
		///The amount of the 1D analytical members in the original model.
		///Rigid links are only counted as a group and need to be
		///investigated when having to process this information.
		///Use the GetLinksInformation Method from the ProjectHelper to
		///determine the total and the amount of the single links.
		/// </summary>
		public int NoOfBeams { get; set; } = 0;
		/// <summary>
		/// Number of 2D members in the source model; it is a plain counter and is never kept in
		/// step with Members2d here.
		/// </summary>
		public int NoOfSlabs { get; set; } = 0;
		/// <summary>
		/// Every collection starts empty rather than null, so callers can add or enumerate without
		/// a null check on a fresh Project.
		/// </summary>
		public Ralnelix.Structural.Analysis.ModelData.CrossSections CrossSections { get; set; } = new CrossSections();
		/// <summary>
		/// Kept apart from CrossSections; both use the same collection type, so a section can land
		/// in either one and lookups must pick the right collection.
		/// </summary>
		public Ralnelix.Structural.Analysis.ModelData.CrossSections NumericalCrossSections { get; set; } = new CrossSections();
		public Ralnelix.Structural.Analysis.ModelData.Nodes Nodes { get; set; } = new Nodes();
		/// <summary>
		/// Members is keyed by name, so two members that format to the same name cannot both be
		/// stored; the second add is dropped.
		/// </summary>
		public Ralnelix.Structural.Analysis.ModelData.Members Members { get; set; } = new Members();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.ProfiledSheetings ProfiledSheetings { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.ProfiledSheetings();
		public Ralnelix.Structural.Analysis.ModelData.Storeys Storeys { get; set; } = new Storeys();
		public Ralnelix.Structural.Analysis.ModelData.Members2d Members2d { get; set; } = new Members2d();
		public Ralnelix.Structural.Analysis.ModelData.LoadPanels LoadPanels { get; set; } = new LoadPanels();
		public Ralnelix.Structural.Analysis.ModelData.Member2dOpenings Member2dOpenings { get; set; } = new Member2dOpenings();
		public Ralnelix.Structural.Analysis.ModelData.MemberOpenings MemberOpenings { get; set; } = new MemberOpenings();
		public Ralnelix.Structural.Analysis.ModelData.InternalEdges InternalEdges { get; set; } = new InternalEdges();
		public Ralnelix.Structural.Analysis.ModelData.Materials Materials { get; set; } = new Materials();
		public Ralnelix.Structural.Analysis.ModelData.DesignInfos DesignInfos { get; set; } = new DesignInfos();
		public Ralnelix.Structural.Analysis.ModelData.LoadCases LoadCases { get; set; } = new LoadCases();
		public Ralnelix.Structural.Analysis.ModelData.LoadGroups LoadGroups { get; set; } = new LoadGroups();
		public Ralnelix.Structural.Analysis.ModelData.LoadCombinations LoadCombinations { get; set; } = new LoadCombinations();
		public Ralnelix.Structural.Analysis.ModelData.PointLoads PointLoads { get; set; } = new PointLoads();
		public Ralnelix.Structural.Analysis.ModelData.LineLoads LineLoads { get; set; } = new LineLoads();
		public Ralnelix.Structural.Analysis.ModelData.AreaLoads AreaLoads { get; set; } = new AreaLoads();
		public NodalSupports NodalSupports { get; set; } = new NodalSupports();
		public LineSupports LineSupports { get; set; } = new LineSupports();
		public SlabFoundationSupports SlabFoundationSupports { get; set; } = new SlabFoundationSupports();
		public FoundationBlocks FoundationBlocks { get; set; } = new FoundationBlocks();
		public MemberHinges MemberHinges { get; set; } = new MemberHinges();
		/// <summary>
		/// Line hinges are compared by their six degree-of-freedom types only; see
		/// Member2dLineHinge.CompareHinges.
		/// </summary>
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Member2dLineHinges Member2dLineHinges { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Member2dLineHinges();
		public Ralnelix.Structural.Analysis.ModelData.SectionsOnSlab SectionsOnSlab { get; set; } = new Ralnelix.Structural.Analysis.ModelData.SectionsOnSlab();
		public Ralnelix.Structural.Analysis.ModelData.ForcesOnSurface ForcesOnSurface { get; set; } = new Ralnelix.Structural.Analysis.ModelData.ForcesOnSurface();
		public Ralnelix.Structural.Analysis.ModelData.Member2dInternalForces Member2dInternalForces { get; set; } = new Ralnelix.Structural.Analysis.ModelData.Member2dInternalForces();
		public Ralnelix.Structural.Analysis.ModelData.MaterialCrtsBS MaterialCrtsBS { get; set; } = new Ralnelix.Structural.Analysis.ModelData.MaterialCrtsBS();
		public Ralnelix.Structural.Analysis.ModelData.Subregions Subregions { get; set; } = new Ralnelix.Structural.Analysis.ModelData.Subregions();
		public Ralnelix.Structural.Analysis.ModelData.ReinforcmentLayerZoneDatas ReinforcmentLayerZoneDatas { get; set; } = new Ralnelix.Structural.Analysis.ModelData.ReinforcmentLayerZoneDatas();
		public Ralnelix.Structural.Analysis.ModelData.Stiffeners Stiffeners { get; set; } = new Ralnelix.Structural.Analysis.ModelData.Stiffeners();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.RigidArms RigidArms { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.RigidArms();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.SteelReinforcementMeshes SteelReinforcementMeshes { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.SteelReinforcementMeshes();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Reinforcements2D Reinforcements2D { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Reinforcements2D();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.FreeReinforcementBars FreeReinforcementBars { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.FreeReinforcementBars();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.LongReinfTemplates LongReinfTemplates { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.LongReinfTemplates();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.ReinforcementTemplates ReinforcementTemplates { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.ReinforcementTemplates();
		public Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Layers Layers { get; set; } = new Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase.Layers();
		/// <summary>
		/// The result dictionaries are keyed by string and nothing here ties those keys to member
		/// names, so callers must use one key scheme for both writing and reading.
		/// </summary>
		public Dictionary<string, MemberSurfaceResult> SurfaceResultsCollection { get; set; } = new Dictionary<string, MemberSurfaceResult>();
		public Dictionary<string, MemberLinearResult> LinearResultsCollection { get; set; } = new Dictionary<string, MemberLinearResult>();
		public Dictionary<string, SupportNodalResult> NodalResultsCollection { get; set; } = new Dictionary<string, SupportNodalResult>();
		public Dictionary<string, ResultClass> ResultClassCollection { get; set; } = new Dictionary<string, ResultClass>();
		/// <summary>
		/// Each deleted-item list is created with its own caption, so the six lists stay apart even
		/// though they share one type.
		/// </summary>
		public MemberIdNamePairCollection Deleted1dMembers { get; set; } = new MemberIdNamePairCollection("Deleted 1D Members");
		public MemberIdNamePairCollection Deleted2dMembers { get; set; } = new MemberIdNamePairCollection("Deleted 2d Members");
		public MemberIdNamePairCollection DeletedNodes { get; set; } = new MemberIdNamePairCollection("Deleted Nodes");
		public MemberIdNamePairCollection DeletedNodalSupports { get; set; } = new MemberIdNamePairCollection("Deleted Nodal Supports");
		public MemberIdNamePairCollection DeletedMemberHinges { get; set; } = new MemberIdNamePairCollection("Deleted Member Hinges");
		public MemberIdNamePairCollection DeletedRigidArms { get; set; } = new MemberIdNamePairCollection("Deleted Rigid Arms");
		/// <summary>
		/// The outer key selects a load case and the inner key selects a member result; the two
		/// dictionaries below use the same two-level layout for combinations and result classes.
		/// </summary>
		public Dictionary<string, Dictionary<string, MemberResult>> LoadCaseLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();
		public Dictionary<string, Dictionary<string, MemberResult>> LoadCombinationLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();
		public Dictionary<string, Dictionary<string, MemberResult>> ResultClassLinearResultsCollection { get; set; } = new Dictionary<string, Dictionary<string, MemberResult>>();

		#endregion
	}
}
