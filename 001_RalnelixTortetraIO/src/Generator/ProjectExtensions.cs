/*
 * Builds XML table elements from the collections of a Project, one table per kind of model object.
 * Every method filters one key/value collection of the project, builds a TableWriter from a
 * parameter map for that object type and the IStatusReporterService resolved from the component
 * provider, and returns what GetContent produces. The methods share no state and resolve their
 * services on each call, so callers can invoke them in any order. Several methods also pass the
 * project's matching deleted-item collection to GetContent, and the node table is the one call
 * that passes true as the third argument.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Ralnelix.Tortetra.IO.TortetraFileDefinition;
using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tortetra.IO.Generator
{
	public static class ProjectExtensions
	{
		#region Public Methods

		public static XElement GetSteelMaterialData(this Project project, IComponentProvider componentProvider)
		{
			// Matching is a case-insensitive substring test on Type, so "Structural Steel" is
			// kept. Values that are not a Material give null from the conditional access, and the
			// == true check turns that into false so they are skipped.
			var materials = project.Materials
				.Where(x => (x.Value as Material)?.Type.ToLowerInvariant().Contains("steel") == true);
			// The national code is null if the settings provider, its ExchangeSettings or the code
			// itself is missing. Any of those cases falls back to NationalCode.Turkish below,
			// which picks the steel parameter map.
			var nationalCode = componentProvider.Resolve<ISettingsProvider>()?.ExchangeSettings?.NationalCode;
			var materialWriter = new TableWriter<Material>(MaterialDefinitions.GetSteelMaterialParamMap(nationalCode ?? NationalCode.Turkish), componentProvider.Resolve<IStatusReporterService>());
			return materialWriter.GetContent(materials, null, false);
		}

		public static XElement GetConcreteMaterialData(this Project project, IComponentProvider componentProvider)
		{
			// Selection works like the steel table but matches "concrete". A type such as "Steel
			// Concrete Composite" contains both words, so it would appear in both the steel and
			// the concrete tables.
			var materials = project.Materials
				.Where(x => (x.Value as Material)?.Type.ToLowerInvariant().Contains("concrete") == true);
			var nationalCode = componentProvider.Resolve<ISettingsProvider>()?.ExchangeSettings?.NationalCode;
			// The concrete parameter map depends on the national code, with the same Turkish
			// fallback as the steel table.
			var materialWriter = new TableWriter<Material>(MaterialDefinitions.GetConcreteMaterialParamMap(nationalCode ?? NationalCode.Turkish), componentProvider.Resolve<IStatusReporterService>());
			return materialWriter.GetContent(materials, null, false);
		}

		public static XElement GetTimberMaterialData(this Project project, IComponentProvider componentProvider)
		{
			// Selection works like the other material tables, with "timber" as the substring.
			var materials = project.Materials
				.Where(x => (x.Value as Material)?.Type.ToLowerInvariant().Contains("timber") == true);
			var nationalCode = componentProvider.Resolve<ISettingsProvider>()?.ExchangeSettings?.NationalCode;
			var materialWriter = new TableWriter<Material>(MaterialDefinitions.GetTimberMaterialParamMap(nationalCode ?? NationalCode.Turkish), componentProvider.Resolve<IStatusReporterService>());
			return materialWriter.GetContent(materials, null, false);
		}

		public static XElement GetLayers(this Project project, IComponentProvider componentProvider)
		{
			// Entries whose key is null or empty are dropped before writing. ToList fixes the
			// selection at this point rather than leaving a deferred query for the writer.
			var layers = project.Layers.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var layerWriter = new TableWriter<Layer>(LayerDefinition.GetLayerParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return layerWriter.GetContent(layers, null, false);
		}

		public static XElement GetNodesData(this Project project, IComponentProvider componentProvider)
		{
			var nodes = project.Nodes.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var nodesWriter = new TableWriter<Node>(GeneralDefinitions.GetNodeParamMap(), componentProvider.Resolve<IStatusReporterService>());
			// The nodes table receives the project's deleted nodes as well as the live ones. It
			// also passes true as the third GetContent argument, unlike every other table here.
			return nodesWriter.GetContent(nodes, project.DeletedNodes, true);
		}

		public static XElement GetNumericalCrosssSectionsData(this Project project,  IComponentProvider componentProvider)
		{
			// This method and GetCrossSectionsData split the cross sections on an exact,
			// case-sensitive match of FEMCatalog with "Numerical Sections". Each CrossSection
			// lands in exactly one of the two tables, and values that are not a CrossSection
			// appear in neither. Here the filter is on the value type only, not on the key.
			var crossSections = project.CrossSections.Where(x => (x.Value is CrossSection cs && cs.FEMCatalog.Equals("Numerical Sections")));
			// Numerical sections use their own parameter map, called with null, instead of the
			// general cross-section map.
			var sectionWriter = new TableWriter<CrossSection>(CrossSectionDefinitions.GetNumericalSectionParamMap(null), componentProvider.Resolve<IStatusReporterService>());
			return sectionWriter.GetContent(crossSections, null, false);
		}

		public static XElement GetCrossSectionsData(this Project project, IComponentProvider componentProvider)
		{
			// This selects the complement of the numerical-section filter, so a catalog of
			// "numerical sections" in another letter case ends up here.
			var crossSections = project.CrossSections.Where(x => x.Value is CrossSection cs && !cs.FEMCatalog.Equals("Numerical Sections"));
			var sectionWriter = new TableWriter<CrossSection>(CrossSectionDefinitions.GetCrossSectionParamMap(null), componentProvider.Resolve<IStatusReporterService>());
			return sectionWriter.GetContent(crossSections, null, false);
		}

		public static XElement GetMemberData(this Project project, IComponentProvider componentProvider)
		{
			var members = project.Members.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var memberWriter = new TableWriter<Member>(MemberDefinitions.GetMemberParamMap(null), componentProvider.Resolve<IStatusReporterService>());
			// Deleted one-dimensional members are passed along with the live members.
			return memberWriter.GetContent(members, project.Deleted1dMembers, false);
		}

		public static XElement GetLoadGroupsData(this Project project, IComponentProvider componentProvider)
		{
			var loadGroup = project.LoadGroups.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var lgroupWriter = new TableWriter<LoadGroup>(LoadPropertyDefinitions.GetLoadGroupsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return lgroupWriter.GetContent(loadGroup, null, false);
		}

		public static XElement GetLoadCombinationsData(this Project project, IComponentProvider componentProvider)
		{
			var loads = project.LoadCombinations.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var comboWriter = new TableWriter<LoadCombination>(LoadPropertyDefinitions.GetLoadCombinationsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return comboWriter.GetContent(loads, null, false);
		}

		public static XElement GetPointLoadPointsData(this Project project, IComponentProvider componentProvider)
		{
			// PointLoads holds two kinds of load. This table takes only the PointLoadPoint values,
			// and GetPointLoadLinesData takes the PointLoadLine values from the same collection.
			var loads = project.PointLoads.Where(x => !String.IsNullOrEmpty(x.Key) && x.Value is PointLoadPoint).ToList();
			var loadPointWriter = new TableWriter<PointLoadPoint>(LoadDefinitions.GetPointLoadPointsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return loadPointWriter.GetContent(loads, null, false);
		}

		public static XElement GetPointLoadLinesData(this Project project, IComponentProvider componentProvider)
		{
			// This is the PointLoadLine half of the PointLoads split; the key filter matches the
			// point-load table.
			var loads = project.PointLoads.Where(x => !String.IsNullOrEmpty(x.Key) && x.Value is PointLoadLine).ToList();
			var loadLineWriter = new TableWriter<PointLoadLine>(LoadDefinitions.GetPointLoadLinesParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return loadLineWriter.GetContent(loads, null, false);
		}

		public static XElement GetLineLoadsData(this Project project, IComponentProvider componentProvider)
		{
			// Line loads come from their own collection and are written as LineLoadMember rows.
			var loads = project.LineLoads.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var loadLineWriter = new TableWriter<LineLoadMember>(LoadDefinitions.GetLineLoadsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return loadLineWriter.GetContent(loads, null, false);
		}

		public static XElement GetMemberHinges(this Project project, IComponentProvider componentProvider)
		{
			var hinges = project.MemberHinges.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var hingeWriter = new TableWriter<MemberHinge>(SupportDefinitions.GetHingesParamMap(), componentProvider.Resolve<IStatusReporterService>());
			// Deleted member hinges go to the writer together with the live hinges.
			return hingeWriter.GetContent(hinges, project.DeletedMemberHinges, false);
		}

		public static XElement GetNodalSupports(this Project project, IComponentProvider componentProvider)
		{
			var nodalSupports = project.NodalSupports.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var nodalSupportWriter = new TableWriter<NodalSupport>(SupportDefinitions.GetNodalSupportsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			// Deleted nodal supports go to the writer together with the live supports.
			return nodalSupportWriter.GetContent(nodalSupports, project.DeletedNodalSupports, false);
		}

		public static XElement GetLoadCasesData(this Project project, IComponentProvider componentProvider)
		{
			var loadCases = project.LoadCases.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var loadCaseWriter = new TableWriter<LoadCase>(LoadPropertyDefinitions.GetLoadCasesParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return loadCaseWriter.GetContent(loadCases, null, false);
		}

		public static XElement GetPlanes(this Project project, IComponentProvider componentProvider)
		{
			// The planes table is built from the two-dimensional members, and the project's
			// deleted 2D members are passed as well.
			var planes = project.Members2d.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			var planeWriter = new TableWriter<Member2d>(Member2DDefinitions.GetMember2DParamMap(null), componentProvider.Resolve<IStatusReporterService>());
			return planeWriter.GetContent(planes, project.Deleted2dMembers, false);
		}

		public static XElement GetMember2DOpenings(this Project project, IComponentProvider componentProvider)
		{
			var openings = project.Member2dOpenings.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			// Openings are written as Member2dGeometries rows, with the deleted 2D openings passed
			// alongside.
			var openingWriter = new TableWriter<Member2dGeometries>(Member2DDefinitions.GetOpeningsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return openingWriter.GetContent(openings, project.Deleted2dOpenings, false);
		}

		public static XElement GetMember2DLineHinges(this Project project, IComponentProvider componentProvider)
		{
			var lineHinges = project.Member2dLineHinges.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			// Line hinges on 2D members use a hinge map from SupportDefinitions and receive no
			// deleted collection.
			var lineHingeWriter = new TableWriter<Member2dLineHinge>(SupportDefinitions.Get2DLineHingesParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return lineHingeWriter.GetContent(lineHinges, null, false);
		}

		public static XElement GetRigidArms(this Project project, IComponentProvider componentProvider)
		{
			var arms = project.RigidArms.Where(x => !String.IsNullOrEmpty(x.Key)).ToList();
			// Deleted rigid arms are passed with the live ones, like the other support tables that
			// carry deletions.
			var rigidArmWriter = new TableWriter<RigidArm>(SupportDefinitions.GetRigidArmsParamMap(), componentProvider.Resolve<IStatusReporterService>());
			return rigidArmWriter.GetContent(arms, project.DeletedRigidArms, false);
		}

		#endregion Public Methods
	}
}
