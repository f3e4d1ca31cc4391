/*
 * Turns model rebar into practical reinforcement records on the exported project. Rebar groups are
 * grouped by their father part, and each part is matched to a project member by name suffix. The
 * groups are then split into longitudinal bars, which run parallel to the part's driving vector,
 * and shear groups. Shear groups become one shear layer whose zones come from runs of equal bar
 * spacing. Longitudinal bars become bar layers made of beam-local point pairs, each with an
 * assigned edge. Ids and names recorded by an earlier synchronization are reused by part GUID, and
 * every exported record is registered back with the synchronization.
 */
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.Utilities;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;
using Material = Ralnelix.Structural.ModelData.Material;

namespace Ralnelix.Tek.Core.Builders.ModelData
{
	public class PradsBuilder : BaseClasses.ModelBuilderBase
	{
		public PradsBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization)
			: base(componentProvider, synchronization)
		{
			// Resolved once here; GetMaterial depends on it for every shear and bar layer.
			MaterialMapper = ComponentProvider.Resolve<IMaterialMapper>();
		}
		/// <summary>
		/// Reports zero work units; Populate also ignores the progress arguments it receives.
		/// </summary>
		public override long GetWorkUnits()
		{
			return 0;
		}

		public override void Populate(Project project, long currentlyProcessed, long totalUnits)
		{
			// A selection export reads only the selected objects dictionary.
			var modelObjectsDictionary = IsSelectedExport ? SelectedModelObjectsDictionary : ModelObjectsDictionary;
			// Straight and circle groups are both handled as BaseRebarGroup. Single rebars are
			// kept apart and are later appended only as longitudinal bars of their father.
			var rebarGroups = modelObjectsDictionary.Values.OfType<RebarGroup>().Cast<BaseRebarGroup>()
									.Concat(modelObjectsDictionary.Values.OfType<CircleRebarGroup>().Cast<BaseRebarGroup>()).ToList();
			var shearBars = modelObjectsDictionary.Values.OfType<SingleRebar>().ToList();

			// Nothing is exported when there are no rebar groups, even if single rebars exist, or
			// when the settings ignore reinforcement.
			if (!rebarGroups.Any() || ExchangeSettings.IgnoreReinforcements)
				return;

			// Previous records are keyed by Guid; ToDictionary throws if two old records share
			// one.
			var oldItems = Synchronization.GetOldObjects<PradMemberDetail>().ToDictionary(x => x.Guid, x => x);
			// Grouping by father part ID means each part yields at most one record per call.
			foreach (var beamReinforcements in rebarGroups.GroupBy(x => x.Father.Identifier.ID))
			{
				// A father that is not a Beam gives null here, and the whole group is skipped by
				// the check below.
				var beam = beamReinforcements.First().Father as Beam;

				// The member is found by name suffix; the suffix must not be preceded by another
				// digit.
				var member = project.Members.FirstOrDefaultWithNameEndsWith(beamReinforcements.Key.ToString());
				if (member != null && beam != null)
				{
					var pradId = member.Id;
					var pradName = $"PRAD{member.Id}";
					// On re-export the stored id and name are kept so the record keeps its
					// identity. Otherwise both derive from the member id, e.g. member 12 gives id
					// 12 and name "PRAD12".
					if (oldItems.ContainsKey(beam.Identifier.GUID.ToString()))
					{
						var pradDetail = oldItems[beam.Identifier.GUID.ToString()];
						pradId = pradDetail.PradId;
						pradName = pradDetail.PradName;
					}

					var practicalReinforcement = new PracticalReinforcement
					{
						Id = pradId,
						Name = pradName,
						DisplayName = pradName,
						Allocation = new Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Allocation { Id = member.Id, Name = member.Name, ReferenceType = member.GetType() }
					};

					ProfileShape profileShape = member.CrossSection.ProfileShape;

					// The record is built before this check but is only added to the project after
					// every check passes.
					if (!IsSupportedSection(member))
					{
						StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Export_Ignored, member.Name));
						NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Practical_Reinforcement));
						continue;
					}

					// Longitudinal bars must be found first, because Except removes them to leave
					// the shear groups. Single rebars are added only after the split, so they
					// never count as shear.
					var longitudinalBars = GetLongitudinalBars(beam, beamReinforcements.ToList()).ToList();
					var additionalBars = beam != null ? shearBars.Where(x => x.Father.Identifier.ID == beam.Identifier.ID) : new List<SingleRebar>();
					var shearBarGroup = beamReinforcements.ToList().Except(longitudinalBars).OfType<BaseRebarGroup>().ToList();
					longitudinalBars.AddRange(additionalBars);
					practicalReinforcement.ShearLayers = CreateShearLayers(project, beam, member, shearBarGroup).ToArray();

					// The record is rejected when there are no shear groups or when any span ends
					// up with no zones. Zones only come from spacing runs of two or more bars.
					if (!practicalReinforcement.ShearLayers.Any() ||
						!practicalReinforcement.ShearLayers.All(x => x.SpansData.All(s => s.Zones.Any())))
					{
						StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Export_Ignored, member.Name));
						NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Practical_Reinforcement));
						continue;
					}

					// Both builders take the shear layers because edge detection uses them. Only
					// the non-circular path passes edge boxes for corner detection.
					practicalReinforcement.ReinfBarLayers = profileShape == ProfileShape.Circular
						? CreateLongitudinalLayersForCircularSection(project, beam, member, longitudinalBars, practicalReinforcement.ShearLayers).ToArray()
						: CreateLongitudinalLayers(project, beam, member, longitudinalBars, practicalReinforcement.ShearLayers).ToArray();

					project.PracticalReinforcements.Add(practicalReinforcement);
					StatusReporter.ReportStatus(string.Format(Resources.Resources.Prad_Exported, member.Name, practicalReinforcement.Name));
					NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Practical_Reinforcement, true));

					// Registration by GUID is what lets the next export reuse pradId and pradName
					// above.
					Synchronization.AddPradMemberDetail(beam.Identifier.GUID.ToString(), member, practicalReinforcement);
				}
			}
		}

		#region Private Member functions

		private IMaterialMapper MaterialMapper { get; }
		/// <summary>
		/// Columns accept circular and long rectangular sections; every other role accepts long
		/// rectangular, T and L.
		/// </summary>
		private bool IsSupportedSection(Member member)
		{
			ProfileShape[] columSections = [ProfileShape.Circular, ProfileShape.LongRectangular];
			ProfileShape[] beamSections = [ProfileShape.LongRectangular, ProfileShape.TShape, ProfileShape.LShape];

			var supportedSections = member.Role == MemberRole.Column
										? columSections
										: beamSections;

			return supportedSections.Contains(member.CrossSection.ProfileShape);
		}

		/// <summary>
		/// A group counts as longitudinal only if each component of its driving vector equals the
		/// beam's within 1e-06. An opposite direction therefore does not match, and a group with a
		/// null vector falls to the shear side.
		/// </summary>
		private IEnumerable<Reinforcement> GetLongitudinalBars(Beam beam, IEnumerable<BaseRebarGroup> beamReinforcements)
		{
			var drivingVector = ReinforcementUtils.GetDrivingVector(beam);
			return beamReinforcements.Where(x =>
			{
				var vector = ReinforcementUtils.GetDrivingVector(x);
				return vector != null && vector.X.IsEqualTo(drivingVector.X, 1e-06)
					   && vector.Y.IsEqualTo(drivingVector.Y, 1e-06)
					   && vector.Z.IsEqualTo(drivingVector.Z, 1e-06);
			});
		}

		/// <summary>
		/// Returns one point array per polygon. A circle group gives one, a rebar group gives one
		/// per polygon, and any other type is cast to SingleRebar, so an unrelated type would
		/// throw.
		/// </summary>
		private IEnumerable<Point[]> GetRebarGroupPolygonPoints(Reinforcement longitudinalBar)
		{

			if (longitudinalBar is CircleRebarGroup)
				return new List<Point[]>
				{
					((CircleRebarGroup) longitudinalBar).Polygon.Points.Cast<Point>()
					.ToArray()
				};

			return longitudinalBar is RebarGroup ? ((RebarGroup)longitudinalBar).Polygons
				.Cast<Polygon>().Select(x=> x.Points.Cast<Point>().ToArray()).ToList() :
				new List<Point[]> { ((SingleRebar)longitudinalBar).Polygon.Points.Cast<Point>().ToArray() };
		}

		/// <summary>
		/// Maps in two steps, Tekla grade to mapping entry and then mapped name to project
		/// material, both case-insensitive. Null is returned if either step finds nothing.
		/// </summary>
		private Material GetMaterial(Project project, string grade)
		{
			var maps = MaterialMapper.GetAllMaterialMaps();
			var mappedTortetraMaterial = maps.FirstOrDefault(x => x.TeklaMaterial.Equals(grade, StringComparison.OrdinalIgnoreCase));
			if (mappedTortetraMaterial == null)
				return null;

			return project.Materials.Values.FirstOrDefault(x => x.Name.Equals(mappedTortetraMaterial.TortetraMaterial, StringComparison.OrdinalIgnoreCase));
		}

		private List<ShearLayer> CreateShearLayers(Project project, Beam beam, Member member, List<BaseRebarGroup> shearBars)
		{
			var shearLayersCollection = new List<ShearLayer>();
			// The layer template takes diameter, grade and spacing limits from the first shear
			// group only; an empty list gives no layer.
			if (!shearBars.Any())
				return shearLayersCollection;
			// Index 0 names the layer "Shear1", which every longitudinal layer references through
			// its Stirrup field.
			var shearLayer = CreateShearLayer(project, shearBars.First(), beam, member, 0);

			// The template has exactly one span, and the zones collected from all groups are
			// written into it after the loop.
			var span = shearLayer.SpansData[0];
			var zones = new List<Zone>();

			// A run whose converted start and length both match an existing zone within 0.01 is
			// merged into it as another stirrup branch instead of a new zone.
			const double tolerance = 0.01;
			int zindex = 1;
			int totalNoOfStirrups = 0;

			foreach (var shearBar in shearBars)
			{
				var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());
				var beamStartLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.StartPoint);
				var beamEndLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.EndPoint);
				// Each group's bars are split into runs of equal spacing, and each run is a zone
				// candidate.
				var shearBarGroups = GetRebarGroupsBySpacing(shearBar.GetRebarGeometries(false).Cast<RebarGeometry>().ToList());

				foreach (var barGroup in shearBarGroups)
				{
					// A one-bar run has no spacing to measure, so it cannot form a zone.
					if (barGroup.Count < 2) continue;

					var localStartPoint = transformationPlane.TransformationMatrixToLocal.Transform(barGroup.First().Shape.Points.Cast<Point>().First());
					var localEndPoint = transformationPlane.TransformationMatrixToLocal.Transform(barGroup.Last().Shape.Points.Cast<Point>().First());
					localStartPoint.FindDistance(localEndPoint);
					var length = beamStartLocal.FindDistance(beamEndLocal);
					// Local X is the position along the beam. When the run goes toward decreasing
					// X its ends are swapped so start is below end.
					var isReversed = localStartPoint.X > localEndPoint.X;

					// Scales local X by the converted beam length, e.g. a bar at X 1500 on a 6000
					// long beam lands at a quarter of the converted length.
					var startPosition = (isReversed ? localEndPoint.X : localStartPoint.X) / length * length.ToTortetraLength();
					var endPosition = (isReversed ? localStartPoint.X : localEndPoint.X) / length * length.ToTortetraLength();
					var zoneLength = endPosition - startPosition;

					var zone = zones.FirstOrDefault(x =>
										Math.Abs(x.StartPos - startPosition) < tolerance && Math.Abs(x.Length - zoneLength) < tolerance);
					if (zone != null)
					{
						AddStirrupBranch(zone, beam, shearBar, isReversed);
					}
					else
					{
						// The zone spacing comes from the first two bars of the run, which by
						// construction share the run's spacing.
						var spacing = GetSpacing(barGroup[0], barGroup[1]).ToTortetraLength();
						zone = GetZone(beam, zoneLength, startPosition, endPosition, spacing, barGroup.Count, zindex);

						zones.Add(zone);
						AddStirrupBranch(zone, beam, shearBar, isReversed);
						zindex++;
						// Only new zones add to the stirrup count, so bars in a merged zone are
						// not counted twice.
						totalNoOfStirrups += zone.NoOfStirrups;
					}
				}
			}
			shearLayer.NoOfCuts = GetNoOfCuts(shearBars, member);
			// The span was created with Length equal to the beam length, so this keeps EndPos at
			// the beam end.
			span.EndPos = span.Length;
			span.Zones = zones.ToArray();
			shearLayer.NoOfStirrups = totalNoOfStirrups;
			shearLayersCollection.Add(shearLayer);

			return shearLayersCollection;
		}

		/// <summary>
		/// Walks consecutive bar pairs, comparing each spacing with the one that started the
		/// current run. With fewer than two geometries the loop never runs and a single empty group
		/// is returned, which the caller skips.
		/// </summary>
		private List<List<RebarGeometry>> GetRebarGroupsBySpacing(IReadOnlyList<RebarGeometry> rebarGeometries)
		{
			var groupedRebarGeometries = new List<List<RebarGeometry>>();
			double firstSpacing = -1;
			var group = new List<RebarGeometry>();

			for (var i = 1; i < rebarGeometries.Count; i++)
			{
				var prevBar = rebarGeometries[i - 1];
				var currentBar = rebarGeometries[i];

				var spacing = GetSpacing(prevBar, currentBar);
				if (firstSpacing.IsLessThan(0))
				{
					firstSpacing = spacing;
					group = new List<RebarGeometry> { prevBar, currentBar };
					continue;
				}

				if (firstSpacing.IsEqualTo(spacing))
				{
					group.Add(currentBar);
					continue;
				}

				firstSpacing = spacing;
				// A spacing change means the last bar of the old run starts the new run, so it is
				// dropped from the closed group to avoid counting it twice, unless the closed group
				// has only two bars. Example: spacings 150,150,200 give groups {b0,b1} and {b2,b3};
				// spacings 150,200 give {b0,b1} and {b1,b2}.
				groupedRebarGeometries.Add(group.Count > 2 ? group.Take(group.Count - 1).ToList() : group);
				group = new List<RebarGeometry> { prevBar, currentBar };
			}

			groupedRebarGeometries.Add(group);
			return groupedRebarGeometries;
		}

		private double GetSpacing(RebarGeometry bar1, RebarGeometry bar2)
		{
			// Spacing is the distance between the first shape points of the two bars.
			return ((Point)bar1.Shape.Points[0]).FindDistance((Point)bar2.Shape.Points[0]);
		}

		/// <summary>
		/// Id and ZoneIndex both take the running index from the caller, which starts at 1;
		/// FirstStirrupPos is the zone start.
		/// </summary>
		private Zone GetZone(Beam beam, double length, double startPosition, double endPosition, double spacing, int noOfBars, int zindex)
		{
			return new Zone
			{
				Id = zindex,
				Length = length,
				Spacing = spacing,
				RealSpacing = spacing,
				StartPos = startPosition,
				EndPos = endPosition,
				FirstStirrupPos = startPosition,
				NoOfStirrups = noOfBars,
				DistributionType = DistributionType.Spacing,
				IsLengthEditable = false,
				IndexInArray = 0,
				SpanIndex = 0,
				ZoneIndex = zindex,
				BranchInWebArray = GetBranchInWebArray()
			};
		}

		private bool[] GetBranchInWebArray() => [true];

		/// <summary>
		/// Copies existing branches so the new one's index equals its position in the array; a null
		/// branch leaves the zone unchanged.
		/// </summary>
		private void AddStirrupBranch(Zone zone, Beam beam, BaseRebarGroup shearBar, bool isReversed)
		{
			var branches = zone.StirrupBranches?.ToList() ?? new List<StirrupBranch>();
			var stirrupBranch = GetStirrupBranch(shearBar, beam, branches.Count, isReversed);
			if (stirrupBranch == null)
				return;
			branches.Add(stirrupBranch);
			zone.StirrupBranches = branches.ToArray();
		}

		/// <summary>
		/// Builds the branch shape from the group's first two bars: the i-th point of bar 0 gives
		/// the begin coordinates and the i-th point of bar 1 the end. The group needs at least two
		/// geometries, and bar 1 needs at least as many points as bar 0.
		/// </summary>
		private StirrupBranch GetStirrupBranch(BaseRebarGroup shearBar, Beam beam, int branchIndex, bool isReversed)
		{
			var stirrupBranch = new StirrupBranch
			{
				Id = branchIndex,
				IndexInArray = branchIndex,
				StirrupBranchIndex = branchIndex,
				StirrupShapeStr = ""
			};
			var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());
			// For a reversed run the beam end is the reference for begin offsets, so offsets are
			// measured from the same end the positions start from.
			var beamStartLocal = transformationPlane.TransformationMatrixToLocal.Transform(isReversed ? beam.EndPoint : beam.StartPoint);
			var beamEndLocal = transformationPlane.TransformationMatrixToLocal.Transform(isReversed ? beam.StartPoint : beam.EndPoint);
			var geometries = shearBar.GetRebarGeometries(false).Cast<RebarGeometry>().ToList();

			var stirrupShapePointArrays = new List<PointArr>();

			var s = 0;
			var localBarPoints = geometries.Take(2).Select(x =>
					x.Shape.Points.Cast<Point>().Select(transformationPlane.TransformationMatrixToLocal.Transform).ToArray())
				.ToArray();

			for (var i = 0; i < localBarPoints[0].Length; i++)
			{
				var pointArr = new PointArr
				{
					Id = s,
					IndexInArray = s++,
					XBeg = (beamStartLocal.Z - localBarPoints[0][i].Z).ToTortetraLength(),
					YBeg = (localBarPoints[0][i].Y - beamStartLocal.Y).ToTortetraLength(),
					XEnd = (beamEndLocal.Z - localBarPoints[1][i].Z).ToTortetraLength(),
					YEnd = (localBarPoints[1][i].Y - beamEndLocal.Y).ToTortetraLength()
				};

				stirrupShapePointArrays.Add(pointArr);
			}

			stirrupBranch.StirrupShapeArr = stirrupShapePointArrays.ToArray();
			return stirrupBranch;
		}

		/// <summary>
		/// The rebar must be a BaseRebarGroup with a numeric Size and at least one spacing,
		/// otherwise the cast, double.Parse or Min/Max fail. The covers are fixed at 0.025, and
		/// NoOfCuts is later replaced by GetNoOfCuts.
		/// </summary>
		private ShearLayer CreateShearLayer(Project project, Reinforcement rebar, Beam beam, Member member, int stirrupIndex)
		{
			var shearBar = rebar as BaseRebarGroup;

			var beamLength = beam.EndPoint.FindDistance(beam.StartPoint).ToTortetraLength();

			var shearLayer = new ShearLayer
			{
				Name = $"Shear{stirrupIndex + 1}",
				Id = 0,
				Detailing = true,
				Torsional = true,
				LayerIndex = stirrupIndex,
				MandrelDiameter = 0,
				ZoneMaxNo = 0,
				MainStirrupCover = 0.025,
				UpperStirrupCover = 0.025,
				LowerStirrupCover = 0.025,
				SideStirrupCover = 0.025,
				DistributionType = DistributionType.Spacing,
				NoOfCuts = 2,
				Diameter = double.Parse(shearBar.Size).ToTortetraLength(),
				StartPos = 0,
				EndPos = beamLength,
				Material = GetMaterial(project, rebar.Grade),
				IndexInArray = stirrupIndex,
				Index = stirrupIndex + 1,
				MemberType = member.Role == MemberRole.Column ? 1 : 0,
				CssType = GetCssType(member.CrossSection.ProfileShape),
				MinSpacing = shearBar.Spacings.Cast<double>().Min().ToTortetraLength(),
				MaxSpacing = shearBar.Spacings.Cast<double>().Max().ToTortetraLength(),
				Layout = 0
			};

			// A single span covers the whole beam with no offsets from either end.
			var span = new SpanData
			{
				Id = 0,
				IndexInArray = 0,
				StartPos = 0,
				EndPos = beamLength,
				Length = beamLength,
				DistributionType = DistributionType.Spacing,
				DistanceFromBegin = 0,
				DistanceFromEnd = 0,
				SpanIndex = 0
			};

			shearLayer.SpansData = new[] { span };

			return shearLayer;
		}

		private List<ReinfBarLayer> CreateLongitudinalLayersForCircularSection(Project project, Beam beam, Member member, List<Reinforcement> longitudinalBars,
			ShearLayer[] shearLayers)
		{
			var reinfBarLayers = new List<ReinfBarLayer>();
			var barIndex = 0;
			foreach (var bar in longitudinalBars)
			{
				_ = bar.GetRebarGeometries(false);
				var rebarPoints = GetRebarGroupPolygonPoints(bar);
				var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());

				var barLocations = rebarPoints.Select(x => x.Select(transformationPlane.TransformationMatrixToLocal.Transform).ToArray()).ToList();
				var beamStartLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.StartPoint);
				var beamEndLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.EndPoint);

				// Start and end come from the first and last points of the first polygon only.
				var barStartPoint = barLocations.First().First();
				var barEndPoint = barLocations.First().Last();
				var barDistance = barStartPoint.FindDistance(barEndPoint);
				var beamLength = beamStartLocal.FindDistance(beamEndLocal);

				// Incremented before use, so names start at "Long1" and IndexInArray also starts
				// at 1.
				barIndex++;
				var reinfBarLayer = new ReinfBarLayer
				{
					Name = $"Long{barIndex}",
					Id = bar.Identifier.ID,
					Torsional = true,
					ReinfLayerType = GetReinfLayerType(barDistance, beamLength),
					LayerIndex = barIndex,
					Diameter = double.Parse(bar is BaseRebarGroup ? ((BaseRebarGroup)bar).Size : ((SingleRebar)bar).Size).ToTortetraLength(),
					NoOfBars = bar.GetNumberOfRebars(),
					StartPos = (barStartPoint.X / beamLength) * beamLength.ToTortetraLength(),
					EndPos = (barEndPoint.X / beamLength) * beamLength.ToTortetraLength(),
					NoOfShearLinks = 0,
					Material = GetMaterial(project, bar.Grade),
					Length = barDistance.ToTortetraLength(),
					EdgeCornerType = EdgeCornerType.Normal,
					EdgeType = EdgeType.Bottom,
					Stirrup = "Shear1",
					IndexInArray = barIndex,
					ShearLayerIndexInArray = 0,
				};
				// No edge boxes are passed, so GetCornerType leaves the corner type Normal unless
				// UpdateEdgeDetails sets one.
				UpdateLongitudinalBarGeometries(bar, barLocations, member, beam, reinfBarLayer, shearLayers);
				reinfBarLayers.Add(reinfBarLayer);
			}

			return reinfBarLayers;
		}

		private List<ReinfBarLayer> CreateLongitudinalLayers(Project project, Beam beam, Member member, List<Reinforcement> longitudinalBars, ShearLayer[] shearLayers)
		{
			var reinfBarLayers = new List<ReinfBarLayer>();
			var barIndex = 0;
			// The transform, beam length and edge boxes do not depend on the bar, so they are
			// computed once for all bars.
			var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());
			var beamStartLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.StartPoint);
			var beamEndLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.EndPoint);
			var beamLength = beamStartLocal.FindDistance(beamEndLocal);
			var boundingForEdges = GetBoundingForEdges(beam);

			foreach (var bar in longitudinalBars)
			{
				var rebarPoints = GetRebarGroupPolygonPoints(bar)
					.Select(x => x.Select(transformationPlane.TransformationMatrixToLocal.Transform).ToArray()).ToList();
				var barStartPoint = rebarPoints.First().First();
				var barEndPoint = rebarPoints.First().Last();
				var barLength = barStartPoint.FindDistance(barEndPoint);
				barIndex++;

				var reinfBarLayer = new ReinfBarLayer
				{
					Name = $"Long{barIndex}",
					Id = bar.Identifier.ID,
					Torsional = true,
					ReinfLayerType = GetReinfLayerType(barLength, beamLength),
					LayerIndex = barIndex,
					Diameter = double.Parse(bar is BaseRebarGroup ? ((BaseRebarGroup)bar).Size : ((SingleRebar)bar).Size).ToTortetraLength(),
					NoOfBars = bar.GetNumberOfRebars(),
					StartPos = (barStartPoint.X / beamLength) * beamLength.ToTortetraLength(),
					EndPos = (barEndPoint.X / beamLength) * beamLength.ToTortetraLength(),
					NoOfShearLinks = 0,
					Material = GetMaterial(project, bar.Grade),
					Length = barLength.ToTortetraLength(),
					EdgeCornerType = EdgeCornerType.Normal,
					EdgeType = EdgeType.Bottom,
					Stirrup = "Shear1",
					IndexInArray = barIndex,
					ShearLayerIndexInArray = 0,
				};
				UpdateLongitudinalBarGeometries(bar, rebarPoints, member, beam, reinfBarLayer, shearLayers, boundingForEdges);
				reinfBarLayers.Add(reinfBarLayer);
			}

			// Edge Case
			var edgeLayersCollection = reinfBarLayers.Where(l => l.NoOfBars is 1)
				.GroupBy(x => new { x.EdgeIndex, x.StartPos, x.EndPos }).Where(x => x.Count() > 1);

			foreach (var reinfBarLayersGroup in edgeLayersCollection)
			{
				var firstEdge = true;
				var reinfBarLayer = reinfBarLayersGroup.First();
				var pointArrays = new List<PointArr>();
				foreach (var barLayer in reinfBarLayersGroup)
				{
					if (firstEdge)
						barLayer.NoOfBars = reinfBarLayersGroup.Count();
					else
					{
						reinfBarLayers.Remove(barLayer);
					}

					// Each merged layer must already have at least one point pair from
					// UpdateLongitudinalBarGeometries.
					pointArrays.Add(barLayer.PointArr[0]);
					firstEdge = false;
				}

				reinfBarLayer.PointArr = pointArrays.ToArray();
			}

			return reinfBarLayers;
		}

		private ReinfLayerType GetReinfLayerType(double barLength, double beamLength)
		{
			return IsAdditionalBar(barLength, beamLength) ? ReinfLayerType.Additional : ReinfLayerType.Normal;
		}

		/// <summary>
		/// Example: with a 6000 long beam the threshold is 5700, so a 5600 bar is Additional and a
		/// 5800 bar is Normal.
		/// </summary>
		private bool IsAdditionalBar(double barLength, double beamLength)
		{
			return barLength.IsLessThan(beamLength * 0.95);
		}

		/// <summary>
		/// Fills the layer's point pairs, corner type and edge fields from the bar's rebar
		/// geometries in beam-local coordinates. The edge boxes are optional; without them the
		/// corner type stays Normal.
		/// </summary>
		private void UpdateLongitudinalBarGeometries(Reinforcement longitudinalBar, List<Point[]> rebarPoints, Member member,
			Beam beam, ReinfBarLayer reinfBarLayer, ShearLayer[] shearLayers, List<KeyValuePair<Point, Point>> edgeBoundPts = null)
		{
			// local points
			var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());

			var faceVertices = ReinforcementUtils.GetVertices(beam)
				.Select(transformationPlane.TransformationMatrixToLocal.Transform)
				.ToList();

			// With no polygon points the layer keeps the defaults set by the caller and gets no
			// point pairs.
			if (rebarPoints.FirstOrDefault() == null)
				return;

			var drivingVector = ReinforcementUtils.GetDrivingVector(rebarPoints.First()[0], rebarPoints.Last()[0]);
			var beamStartLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.StartPoint);
			var beamEndLocal = transformationPlane.TransformationMatrixToLocal.Transform(beam.EndPoint);

			faceVertices.Take(faceVertices.Count - 1).Select((t, i) => new KeyValuePair<Point, Point>(
				t,
				faceVertices[i + 1])).ToList().Add(new KeyValuePair<Point, Point>(faceVertices.Last(), faceVertices.First()));

			var geometries = longitudinalBar.GetRebarGeometries(false).Cast<RebarGeometry>().ToList();
			var pointArrays = new List<PointArr>();

			var s = 0;
			var barLocations = geometries.Select(x =>
					x.Shape.Points.Cast<Point>().Select(transformationPlane.TransformationMatrixToLocal.Transform).ToArray())
				.ToArray();

			// Each segment between consecutive points of each bar becomes one PointArr, and s runs
			// across bars so ids stay unique within the layer. Example: three straight two-point
			// bars give ids 0, 1 and 2.
			foreach (var location in barLocations)
			{
				for (var i = 0; i < location.Length - 1; i++)
				{

					var pointArr = new PointArr
					{
						Id = s,
						IndexInArray = s++,
						XBeg = (beamStartLocal.Z - location[i].Z).ToTortetraLength(),
						YBeg = (location[i].Y - beamStartLocal.Y).ToTortetraLength(),
						XEnd = (beamEndLocal.Z - location[i + 1].Z).ToTortetraLength(),
						YEnd = (location[i + 1].Y - beamEndLocal.Y).ToTortetraLength()
					};

					pointArrays.Add(pointArr);
				}
			}

			reinfBarLayer.PointArr = pointArrays.ToArray();

			// Only the first point of the first bar is tested against the edge boxes.
			reinfBarLayer.EdgeCornerType = GetCornerType(edgeBoundPts, barLocations);

			// UpdateEdgeDetails runs after the corner type is set, so a Middle or Middle1 it
			// assigns overrides Normal or Node; EdgeId is the one-based form of EdgeIndex.
			var edgeIndex = EdgeIndexHelper.GetBeamEdgeDetails(member, pointArrays, shearLayers);
			UpdateEdgeDetails(member, reinfBarLayer, edgeIndex);
			reinfBarLayer.EdgeIndex = edgeIndex;
			reinfBarLayer.EdgeId = edgeIndex + 1;
		}

		/// <summary>
		/// Counts the edge boxes that contain the bar point. Exactly one means Normal; zero or
		/// several, e.g. a bar near a corner lying in two boxes, mean Node.
		/// </summary>
		private EdgeCornerType GetCornerType(List<KeyValuePair<Point, Point>> points, Point[][] barLocations)
		{
			var barPoint = barLocations?.FirstOrDefault()?.FirstOrDefault();
			if (points == null || barPoint == null)
				return EdgeCornerType.Normal;

			var count = 0;
			foreach (var point in points)
			{
				if (IsPointInsideBoundingBox(point, barPoint))
				{
					count++;
				}
			}

			return count != 1 ? EdgeCornerType.Node : EdgeCornerType.Normal;
		}

		/// <summary>
		/// Pairs each face vertex with the next and closes the loop with last-to-first, so four
		/// vertices give four edges, each turned into a box by EdgeIndexHelper.
		/// </summary>
		private List<KeyValuePair<Point, Point>> GetBoundingForEdges(Beam beam)
		{
			var boundingForEdges = new List<KeyValuePair<Point, Point>>();
			var transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());
			var faceVertices = ReinforcementUtils.GetVertices(beam)
				.Select(transformationPlane.TransformationMatrixToLocal.Transform).ToList();

			var keyValuePairs = faceVertices.Take(faceVertices.Count - 1)
				.Select((t, i) => new KeyValuePair<Point, Point>(t, faceVertices[i + 1])).ToList();
			keyValuePairs.Add(new KeyValuePair<Point, Point>(faceVertices.Last(), faceVertices.First()));

			foreach (var point in keyValuePairs)
			{
				boundingForEdges.Add(EdgeIndexHelper.GetBoundingBox(point.Key, point.Value, 60));
			}

			return boundingForEdges;
		}

		/// <summary>
		/// Uses strict inequalities on local Y and Z only, with Key as the lower and Value as the
		/// upper corner; X along the beam is ignored.
		/// </summary>
		private static bool IsPointInsideBoundingBox(KeyValuePair<Point, Point> boundingBox, Point barPoint)
		{
			var min = boundingBox.Key;
			var max = boundingBox.Value;
			return barPoint.Y > min.Y && barPoint.Z > min.Z && barPoint.Y < max.Y && barPoint.Z < max.Z;
		}

		/// <summary>
		/// Adds up the point counts of the first geometry of each shear group, then divides by the
		/// zone count using integer division. Example: two 5-point groups in two separate zones
		/// give 10 / 2 = 5, which maps to 2 cuts for a long rectangular section.
		/// </summary>
		private int GetNoOfCuts(List<BaseRebarGroup> shearBars, Member member)
		{
			var profileShape = member.CrossSection.ProfileShape;

			var noOfPoints =
				shearBars.Select(x => x.GetRebarGeometries(false).Cast<RebarGeometry>().FirstOrDefault()).Select(x => x?.Shape.Points.Cast<Point>().ToList().Count).Sum() ?? 0;
			var noOfZones = CalculateNoOfZones(shearBars);

			noOfPoints /= noOfZones;

			if (profileShape == ProfileShape.LongRectangular)
			{
				if (noOfPoints == 5)
				{
					return 2;
				}
				if (noOfPoints == 9)
				{
					return 3;
				}

				if (noOfPoints == 10)
				{
					return 4;
				}
			}
			else if (profileShape == ProfileShape.TShape || profileShape == ProfileShape.LShape ||
					 profileShape == ProfileShape.InvertedLShape)
			{
				if (noOfPoints == 10)
				{
					return 2;
				}
				if (noOfPoints == 14)
				{
					return 3;
				}
				if (noOfPoints > 14)
				{
					return 4;
				}
			}

			// Any shape or point count not listed gives 2 cuts.
			return 2;
		}

		/// <summary>
		/// A group's segment adds a zone only if no segment kept so far crosses the plane through
		/// this segment's end point normal to its direction. The result is at least 1, so the
		/// division in GetNoOfCuts never divides by zero.
		/// </summary>
		private static int CalculateNoOfZones(IEnumerable<BaseRebarGroup> shearBars)
		{
			var tempLineSegments = new List<LineSegment>();

			var noOfZones = 1;

			foreach (var barGroup in shearBars)
			{
				var lineSegment = new LineSegment(barGroup.StartPoint, barGroup.EndPoint);
				var geomPlane = new GeometricPlane(lineSegment.Point2, lineSegment.GetDirectionVector());
				var foundInterSect = false;
				foreach (var segment in tempLineSegments)
				{
					var interSectPoint = Intersection.LineSegmentToPlane(segment, geomPlane);
					if (interSectPoint == null) continue;
					foundInterSect = true;
					break;
				}

				if (!foundInterSect)
					tempLineSegments.Add(lineSegment);
			}

			if (tempLineSegments.Any())
				noOfZones = tempLineSegments.Count;

			return noOfZones;
		}

		/// <summary>
		/// Columns use the column mapping whatever their shape; other roles choose by shape, and an
		/// unlisted shape leaves EdgeType as the caller set it.
		/// </summary>
		private void UpdateEdgeDetails(Member member, ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			var profileShape = member.CrossSection.ProfileShape;

			if (member.Role == MemberRole.Column)
			{
				GetColumnEdgeDetails(reinfBarLayer, edgeIndex);
				return;
			}

			if (profileShape == ProfileShape.LongRectangular)
			{
				GetBeamEdgeDetails(reinfBarLayer, edgeIndex);
				return;
			}

			if (profileShape == ProfileShape.TShape)
			{
				GetBeamEdgeDetailsForT(reinfBarLayer, edgeIndex);
				return;
			}

			if (profileShape == ProfileShape.LShape)
			{
				GetBeamEdgeDetailsForL(reinfBarLayer, edgeIndex);
				return;
			}

			if (profileShape == ProfileShape.InvertedLShape)
			{
				GetBeamEdgeDetailsForInvertedL(reinfBarLayer, edgeIndex);
			}
		}

		/// <summary>
		/// Edge indices outside 0 to 3 leave EdgeType unchanged.
		/// </summary>
		private void GetBeamEdgeDetails(ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			switch (edgeIndex)
			{
				case 0:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					return;
				case 1:
					reinfBarLayer.EdgeType = EdgeType.Top;
					return;
				case 2:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 3:
					reinfBarLayer.EdgeType = EdgeType.Right;
					return;
			}
		}

		private void GetBeamEdgeDetailsForL(ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			switch (edgeIndex)
			{
				case 0:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					return;
				case 1:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					reinfBarLayer.EdgeCornerType = EdgeCornerType.Middle;
					return;
				case 2:
					reinfBarLayer.EdgeType = EdgeType.Top;
					return;
				case 3:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 4:
					reinfBarLayer.EdgeType = EdgeType.Right;
					return;
				case 5:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					return;
			}
		}

		private void GetBeamEdgeDetailsForInvertedL(ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			switch (edgeIndex)
			{
				case 0:
					reinfBarLayer.EdgeType = EdgeType.Top;
					return;
				case 1:
					reinfBarLayer.EdgeType = EdgeType.Left;
					reinfBarLayer.EdgeCornerType = EdgeCornerType.Middle1;
					return;
				case 2:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 3:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 4:
					reinfBarLayer.EdgeType = EdgeType.Right;
					return;
				case 5:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					return;
			}
		}

		private void GetBeamEdgeDetailsForT(ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			switch (edgeIndex)
			{
				case 0:
					reinfBarLayer.EdgeType = EdgeType.Top;
					return;
				case 1:
					reinfBarLayer.EdgeType = EdgeType.Left;
					reinfBarLayer.EdgeCornerType = EdgeCornerType.Middle1;
					return;
				case 2:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 3:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 4:
					reinfBarLayer.EdgeType = EdgeType.Left;
					return;
				case 5:
					reinfBarLayer.EdgeType = EdgeType.Left;
					reinfBarLayer.EdgeCornerType = EdgeCornerType.Middle;
					return;
				case 6:
					reinfBarLayer.EdgeType = EdgeType.Right;
					return;
				case 7:
					reinfBarLayer.EdgeType = EdgeType.Bottom;
					return;
			}
		}

		/// <summary>
		/// Indices 0 and 2 map to Horizontals and 1 and 3 to Diagonals; any other index leaves
		/// EdgeType unchanged.
		/// </summary>
		private void GetColumnEdgeDetails(ReinfBarLayer reinfBarLayer, int edgeIndex)
		{
			switch (edgeIndex)
			{
				case 0:
				case 2:
					reinfBarLayer.EdgeType = EdgeType.Horizontals;
					return;
				case 1:
				case 3:
					reinfBarLayer.EdgeType = EdgeType.Diagonals;
					return;
			}
		}

		/// <summary>
		/// Long rectangular maps to 0, T to 1, L to 2, circular to 4 and long ellipse to 5; every
		/// other shape keeps 6.
		/// </summary>
		private int GetCssType(ProfileShape profileShape)
		{
			var cssType = 6;

			if (profileShape == ProfileShape.LongRectangular)
			{
				cssType = 0;
			}
			if (profileShape == ProfileShape.TShape)
			{
				cssType = 1;
			}
			else if (profileShape == ProfileShape.LShape)
			{
				cssType = 2;
			}
			else if (profileShape == ProfileShape.Circular)
			{
				cssType = 4;
			}
			else if (profileShape == ProfileShape.LongEllipse)
			{
				cssType = 5;
			}

			return cssType;
		}
		#endregion
	}
}
