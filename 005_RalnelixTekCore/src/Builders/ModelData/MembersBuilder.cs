/*
 * Converts model parts into members of an export Project. Beams and columns become 1D Members with
 * cross sections, panels become 2D walls, and contour plates become 2D slabs, each paired with its
 * analysis part. Populate drives the flow: it caches the boolean parts, enumerates parts with
 * their analysis parts, resolves each part's material, dispatches by part type, adds rebar grades
 * as materials and finally runs material and cross-section mapping. Materials, nodes, layers,
 * openings, hinges and line hinges all accumulate in the shared Project, and many ids come from
 * current collection counts, so the order of additions sets the numbering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Ralnelix.Tek.Core.Backup;
using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
using Ralnelix.Tek.Core.Builders.Tekla;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.DataExchange.Utilities;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Solid;
using Material = Ralnelix.Structural.ModelData.Material;

namespace Ralnelix.Tek.Core.Builders.ModelData
{
    /// <summary>
    /// Builder stage that depends on base-class state such as ExchangeSettings, Synchronization,
    /// StatusReporter, the model object dictionaries and the selection mode.
    /// </summary>
    public class MembersBuilder : ModelBuilderBase
    {
        /// <summary>
        /// Boolean parts of the whole model, reloaded at the start of each Populate.
        /// GetBooleanParts filters it per plate so openings can be matched to the parts that cut
        /// them. It stays null until Populate has run.
        /// </summary>
        private List<BooleanPart> _booleanPartCollection;

        /// <summary>
        /// Cross sections whose material type resolves to Other, collected by AddCrossSection
        /// without duplicates. MapData hands them to the section mapper before its dialog opens.
        /// </summary>
        private List<CrossSection> _unknownMaterialSections;

        public MembersBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, synchronization)
        {
            // The mappers are resolved once and kept for the builder's lifetime; ResetCache resets
            // their state instead of replacing them.
            MaterialMapper = ComponentProvider.Resolve<IMaterialMapper>();
            CrossSectionMapper = ComponentProvider.Resolve<ICrossSectionMapper>();
            _unknownMaterialSections = new List<CrossSection>();
        }

        /// <summary>
        /// Clears mapper state and pending unknown-material sections so a later export starts
        /// without leftovers from the previous one.
        /// </summary>
        public override void ResetCache()
        {
            MaterialMapper.Reset();
            CrossSectionMapper.Reset();
            _unknownMaterialSections = new List<CrossSection>();
        }

        public override long GetWorkUnits()
        {
            var model = TeklaModel.TeklaModel.Instance;
            // Counts every model object, or every selected one, not only exported parts. Populate
            // advances progress only for parts that reach member creation, so skipped objects
            // leave units unconsumed.
            return !IsSelectedExport ? model.GetObjectsCount() : model.GetSelectedObjectsCount();
        }

        /// <summary>
        /// Entry point. The steps run in a fixed order: cache boolean parts, build members part by
        /// part, add reinforcement materials, then map materials and sections.
        /// </summary>
        public override void Populate(Project project, long currentUnits, long totalUnits)
        {
            // Must run before the parts loop, because AddOpenings reads this list through
            // GetBooleanParts.
            _booleanPartCollection = new TekObjectCollection<BooleanPart>(StatusReporter).Get().ToList();

            // EnumerateParts is lazy, so warnings for skipped objects are interleaved with member
            // creation.
            foreach (var teklaMember in EnumerateParts())
            {
                // The analysis material name wins. Only when it is null or empty do the model
                // part's material string and the material table decide the name and type.
                var materialName = teklaMember.Analysis.Material.Name;
                var materialType = Converters.MaterialTypeConverter.GetMaterialType(teklaMember.Analysis.Material.MaterialType);
                if (string.IsNullOrEmpty(materialName))
                {
                    materialName = teklaMember.Model.Material.MaterialString;
                    var materials = TeklaCore.GetMaterials();
                    // A null name, or one absent from the table, yields type Other. Example: a
                    // part with no analysis material whose material string is not in the table
                    // gets an Other material, and any cross section built from it is queued for
                    // mapping.
                    var teklaMaterial = (materialName != null && materials.ContainsKey(materialName))
                        ? materials[materialName]
                        : null;
                    materialType = teklaMaterial == null
                        ? MaterialType.Other
                        : Ralnelix.Tek.Utilities.MaterialTypeConverter.GetMaterialType(teklaMaterial.Type);
                }

                // AddMaterial reuses a project material with the same name, so parts sharing a
                // grade share one Material.
                var material = AddMaterial(project, materialName, materialType);
                CreateAndAddMember(project, teklaMember, material);
                // currentUnits is a local copy; the advanced count is not passed back to the
                // caller.
                NotifyProgress(currentUnits++, totalUnits, Resources.Resources.Status_Exporting_Parts);
            }

            // Runs after the parts loop, so reinforcement grades get material ids after all part
            // materials.
            AddReinforcementMaterials(project);

            // Mapping runs last, once every material and cross section of this run is in the
            // project.
            MapData(project);
        }

        private IMaterialMapper MaterialMapper { get; }

        private ICrossSectionMapper CrossSectionMapper { get; }

        /// <summary>
        /// Non-part objects whose type name is listed here are skipped without a warning. The part
        /// types in the list never reach that check. A new list is built on each access.
        /// </summary>
        private IEnumerable<string> SupportedElements => new List<string>
        {
            typeof (Beam).Name,
            typeof (PolyBeam).Name,
            typeof (ContourPlate).Name,
            typeof (BooleanPart).Name,
            typeof (RebarGroup).Name,
            typeof (CircleRebarGroup).Name,
        };

        /// <summary>
        /// Pairs each considered model object with the analysis part of the same id, yielding only
        /// Parts that have one and reporting the rest.
        /// </summary>
        private IEnumerable<TeklaPartMember> EnumerateParts()
        {
            // Selection mode decides whether only the selected objects or all model objects are
            // considered.
            var tekModelObjectsDictionary = IsSelectedExport
                ? SelectedModelObjectsDictionary
                : ModelObjectsDictionary;

            // Keyed by model part id, so each object finds its analysis part in one lookup.
            // ToDictionary throws if two analysis parts share a part id.
            var analysisParts = TeklaAnalysis.Instance.EnumerateAnalysisParts(AnalysisModelName)
                .ToDictionary(x => x.PartID.ID, x => x);

            // Display names already warned about, so each unsupported type is reported once per
            // enumeration.
            var nonSupportedTypes = new List<string>();

            foreach (var teklaModelObject in tekModelObjectsDictionary.Values)
            {
                var analysisPart = analysisParts.ContainsKey(teklaModelObject.Identifier.ID) ? analysisParts[teklaModelObject.Identifier.ID] : null;
                var teklaPart = teklaModelObject as Part;
                var displayName =
                    EntityNameToDisplayNameConverter.GetDisplayNameForEntity(teklaModelObject.GetType().Name);

                if (teklaPart == null)
                {
                    // Every non-part is skipped, but only types outside SupportedElements are
                    // warned about, once per display name.
                    if (!SupportedElements.Contains(teklaModelObject.GetType().Name)
                        && !nonSupportedTypes.Contains(displayName))
                    {
                        nonSupportedTypes.Add(displayName);
                        StatusReporter.ReportWarning(string.Format(
                            Resources.Resources.Tekla_Member_Ignored_Not_Supported_Type,
                            displayName));
                    }

                    continue;
                }

                // A part with no analysis part in the named analysis model is skipped, with a
                // warning and a notification.
                if (analysisPart == null)
                {
                    StatusReporter.ReportWarning(string.Format(
                        Resources.Resources.Tekla_Member_Ignored_No_Analysis_Part,
                        displayName, teklaModelObject.Identifier.ID));

                    NotificationService.Notify(new ExportNotificationArgs(displayName));
                    continue;
                }

                // Yields pairs one at a time as the caller's loop consumes them.
                yield return new TeklaPartMember
                {
                    Analysis = analysisPart,
                    Model = teklaPart
                };
            }
        }

        private void CreateAndAddMember(Project project, TeklaPartMember teklaMember, Material material)
        {
            // Beam panels always go to walls, even when 1D members are ignored. Beams and columns
            // become members only when Ignore1DMembers is off. When it is on, a non-panel Beam
            // fails this test and falls through to the remaining type tests instead of reaching
            // the warning below.
            var beam = teklaMember.Model as Beam;
            //member is a tekla beam
            if (beam != null && (!ExchangeSettings.Ignore1DMembers || beam.Type == Beam.BeamTypeEnum.PANEL))
            {
                if (beam.Type == Beam.BeamTypeEnum.PANEL)
                {
                    CreateWall(project, teklaMember, material);
                }
                else if (beam.Type == Beam.BeamTypeEnum.BEAM || beam.Type == Beam.BeamTypeEnum.COLUMN)
                {
                    CreateBeamOrColumn<Beam>(project, teklaMember, material);
                }
                else
                {
                    // Beam types other than PANEL, BEAM and COLUMN are reported with their type
                    // and id and produce no member.
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.Tekla_Member_Ignored_Not_Supported_Type, beam.Type, beam.Identifier.ID));
                    NotificationService.Notify(new ExportNotificationArgs(beam.Type.GetMemberRole().OwnName()));
                }
            }
            else if (teklaMember.Model is PolyBeam)
            {
                var polyBeam = teklaMember.Model as PolyBeam;
                // PolyBeam panels become walls regardless of Ignore1DMembers. When that setting is
                // on, polybeam beams and columns land in the warning branch below rather than
                // being dropped silently.
                if (polyBeam.Type == PolyBeam.PolyBeamTypeEnum.PANEL)
                {
                    CreateWall(project, teklaMember, material);
                }
                else if (!ExchangeSettings.Ignore1DMembers
                         && (polyBeam.Type == PolyBeam.PolyBeamTypeEnum.BEAM ||
                             polyBeam.Type == PolyBeam.PolyBeamTypeEnum.COLUMN))
                {
                    CreateBeamOrColumn<PolyBeam>(project, teklaMember, material);
                }
                else
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.Tekla_Member_Ignored_Not_Supported_Type, polyBeam.Type, polyBeam.Identifier.ID));
                    NotificationService.Notify(new ExportNotificationArgs(polyBeam.Type.GetMemberRole().OwnName()));
                }
            }
            //member is a slab
            else if (teklaMember.Model is ContourPlate)
            {
                CreateSlab(project, teklaMember, material);
            }
        }

        /// <summary>
        /// Adds every wall GetWall builds for the part; one panel can yield several walls, one per
        /// usable analysis area.
        /// </summary>
        private void CreateWall(Project project, TeklaPartMember teklaMember, Material material)
        {
            var part = teklaMember.Model;
            //create a two-dimensional wall
            if (part != null && !ExchangeSettings.IgnoreWalls)
            {
                var walls = GetWall(teklaMember.Analysis, part, material, project);

                if (walls != null && walls.Any())
                {
                    walls.ForEach(project.Members2d.Add);
                }
            }
        }

        /// <summary>
        /// Adds the slab built for a contour plate unless IgnoreSlabs is set.
        /// </summary>
        private void CreateSlab(Project project, TeklaPartMember teklaMember, Material material)
        {
            var plate = teklaMember.Model as ContourPlate;
            if (plate != null && !ExchangeSettings.IgnoreSlabs)
            {
                var slabs = GetSlab(plate, teklaMember.Analysis, material, project);
                if (slabs != null && slabs.Any())
                {
                    slabs.ForEach(project.Members2d.Add);
                }
            }
        }

        /// <summary>
        /// Builds the cross section and then the member, adding the member to the project only when
        /// both exist.
        /// </summary>
        private void CreateBeamOrColumn<T>(Project project, TeklaPartMember teklaMember, Material material)
            where T : Part
        {
            //crosssection
            var crossSection = AddCrossSection(project, teklaMember, material);

            // The generic argument only selects which GetMember overload handles the model part.
            Member member = typeof(T) == typeof(PolyBeam)
                ? GetMember(teklaMember.Analysis, teklaMember.Model as PolyBeam, crossSection, project)
                : GetMember(teklaMember.Analysis, teklaMember.Model as Beam, crossSection, project);

            // A null member means GetMember has already reported the failure.
            if (member != null && crossSection != null)
            {
                project.Members.Add(member);
            }
        }

        /// <summary>
        /// Builds at most one slab per plate from its analysis data or contour, then adds its
        /// openings and line hinges; it returns an empty list on failure.
        /// </summary>
        private List<Member2d> GetSlab(ContourPlate plate, AnalysisPart part, Material material, Project project)
        {
            var slabs = new List<Member2d>();

            // Id from the current 2D member count; e.g. with 4 existing 2D members the slab gets
            // id 5.
            var nextMemberId = project.Members2d.Count + 1;

            // Without analysis areas the plate is reported as an error and an empty list is
            // returned.
            if (part.AnalysisAreas.Count == 0)
            {
                StatusReporter.ReportError(string.Format(Resources.Resources.Tekla_2DMember_Ignored_No_Analysis_Area,
                    plate.Name, part.ID.ID));

                NotificationService.Notify(new ExportNotificationArgs(
                    Resources.Resources.Plate));

                return slabs;
            }

            // Uses the name synchronization recorded for this GUID, otherwise S plus the model id,
            // e.g. S1234.
            var slabName = Synchronization.GetMember2DName(plate.Identifier.GUID) ?? $"S{plate.Identifier.ID}";
            // Only the first analysis area shapes the slab and supplies its line hinges.
            var analysisArea = part.AnalysisAreas[0];

            // Thickness starts as the integer read from the plate's profile string. The branch
            // that uses the analysis area recomputes alignment and eccentricity in the same way
            // and replaces the thickness with the area's own.
            var slab =
                new Member2d(nextMemberId, slabName)
                {
                    Material = material,
                    ThicknessType = Member2dThicknessType.Actual,
                    Type = Member2dType.PlaneArea,
                    MemberSystemAlignment = plate.Position.Depth.GetMember2DAlignment(part, MemberAxisLocation),
                    Thickness = ((double)plate.Profile.ProfileString.GetInteger()).ToTortetraLength(),
                    EccentricityZ = plate.Position.GetMember2DDepthEccentricity(part, MemberAxisLocation)
                };

            // A layer is attached only in new-project mode or when the plate has no synchronized
            // name; see UpdateMemberLayer.
            var partLayer = UpdateMemberLayer(project, plate, Synchronization.GetMember2DName(plate.Identifier.GUID));

            if (partLayer != null)
            {
                slab.Layer = partLayer;
            }

            // With several analysis areas, or an analysis outline judged deviated, the outline
            // comes from the plate contour and keeps the profile thickness. Otherwise it follows
            // the first analysis area.
            if (part.AnalysisAreas.Count > 1)
            {
                StatusReporter.ReportWarning(string.Format(
                    Resources.Resources.More_Analysis_Areas_For_Slab_Exporting_With_Contour_Points,
                    slab.Name, plate.Identifier.ID));

                GenerateGeometryTable(project, plate.Contour, slab);
            }
            else if (IsAnalysisLineDeviatedForSlab(plate, part))
            {
                StatusReporter.ReportWarning(string.Format(
                    Resources.Resources.Slab_Analysis_Line_Not_Aligned_To_Contour, slab.Name, plate.Identifier.ID));

                GenerateGeometryTable(project, plate.Contour, slab);
            }
            else
            {
                GenerateGeometryTable(project, analysisArea, slab);

                slab.MemberSystemAlignment = plate.Position.Depth.GetMember2DAlignment(part, MemberAxisLocation);
                slab.Thickness = analysisArea.Thickness.ToTortetraLength();
                slab.EccentricityZ = plate.Position.GetMember2DDepthEccentricity(part, MemberAxisLocation);
            }


            // An outline needs more than two nodes. With fewer, the slab is reported as failed and
            // not returned.
            if (slab.TableOfGeometry.Count > 2)
            {
                // Openings come from all analysis areas of the part, even when the outline came
                // from the plate contour.
                AddOpenings(part, plate, project, slab);

                // Line hinge edge indices refer to the edges of the first analysis area.
                AddLineHinges(analysisArea, plate, project, slab);

                slabs.Add(slab);
                // The message calls the result a concrete slab or a contour plate depending on the
                // material type.
                NotifyAndSync(string.Format(
                        Resources.Resources.TORTETRA_Slab_Created,
                        Ralnelix.Tek.Utilities.MaterialTypeConverter.IsConcrete(material.Type)
                            ? Resources.Resources.ConcreteSlab
                            : Resources.Resources.ContourPlate, plate.Identifier.ID,
                        slab.Name), Resources.Resources.Plate,
                    slab, plate.Identifier.ID, plate.Identifier.GUID);
            }
            else
            {
                StatusReporter.ReportError(string.Format(Resources.Resources.TORTETRA_Member_Creation_Failed,
                    Resources.Resources.Plate, plate.Identifier.ID));

                NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Plate));
            }

            return slabs;
        }

        private Layer UpdateMemberLayer(Project project, Part part, string memberName)
        {
            // Layers are created and attached only for a new project or for a part with no
            // synchronized name. Otherwise null is returned and the caller leaves the member's
            // layer unset.
            if (ExchangeSettings.CreateNewTortetraProject || memberName == null)
            {
                AddLayer(project, part);
                // Looks the layer up by part class after AddLayer has put it in the project.
                return GetLayer(project, part.Class);
            }

            return null;
        }

        /// <summary>
        /// Builds one wall per analysis area of a panel that has enough positions and a
        /// non-deviated outline; each rejected area is reported separately.
        /// </summary>
        private List<Member2d> GetWall(AnalysisPart analysisPart, Part part, Material material, Project project)
        {
            var walls = new List<Member2d>();
            // Ids continue from the current 2D member count and increase per wall of this part;
            // areaId numbers the walls within the part.
            var nextMemberId = project.Members2d.Count + 1;
            var memberIdentifier = part.Identifier.ID;
            var areaId = 1;

            // With no areas an error is reported, the loop below runs zero times, and an empty
            // list is returned.
            if (analysisPart.AnalysisAreas.Count == 0)
            {
                StatusReporter.ReportError(string.Format(Resources.Resources.Tekla_2DMember_Ignored_No_Analysis_Area,
                    part.Name, memberIdentifier));

                NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Wall));
            }

            foreach (var analysisArea in analysisPart.AnalysisAreas)
            {
                // Areas with three or fewer positions are rejected before areaId advances, so
                // these do not consume a name number.
                if (analysisArea.Area.Positions.Count <= 3)
                {
                    StatusReporter.ReportError(string.Format(Resources.Resources.TORTETRA_Member_Creation_Failed,
                        Resources.Resources.Wall, memberIdentifier));

                    NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Wall, false));
                    continue;
                }

                // Example: the second area to pass the check on part 812 is named W-2-812. Both
                // this name and the id are used up even if the wall is later rejected as deviated.
                var memberName = $"W-{areaId++}-{memberIdentifier}";

                var wall = new Member2d(nextMemberId++, memberName)
                {
                    Material = material,
                    MemberSystemAlignment = part.Position.Plane.GetMember2DAlignment(analysisPart, MemberAxisLocation),
                    Thickness = analysisArea.Thickness.ToTortetraLength(),
                    ThicknessType = Member2dThicknessType.Actual,
                    Type = Member2dType.Wall,
                    EccentricityZ = part.Position.GetMember2DPlaneEccentricity(analysisPart, MemberAxisLocation)
                };

                // The layer is resolved per area, so AddLayer runs once for each wall of the part.
                var partLayer = UpdateMemberLayer(project, part,
                    Synchronization.GetMember2DName(part.Identifier.GUID));

                if (partLayer != null)
                {
                    wall.Layer = partLayer;
                }

                // Deviated areas are reported as failed; unlike slabs, walls have no fallback to
                // the part contour.
                if (!IsAnalysisLineDeviatedForWall(analysisPart, analysisArea))
                {
                    GenerateGeometryTable(project, analysisArea, wall);
                    // Only this area's holes are passed, so each wall gets its own openings.
                    AddOpenings(analysisPart, new[] { analysisArea }, part, project, wall);
                    AddLineHinges(analysisArea, part, project, wall);
                    walls.Add(wall);
                    NotifyAndSync(
                        string.Format(
                            Resources.Resources.TORTETRA_Wall_Created,
                            Resources.Resources.Panel,
                            memberIdentifier,
                            wall.Name), Resources.Resources.Wall,
                        wall, memberIdentifier, part.Identifier.GUID);
                }
                else
                {
                    StatusReporter.ReportError(string.Format(Resources.Resources.TORTETRA_Member_Creation_Failed,
                        Resources.Resources.Wall, memberIdentifier));

                    NotificationService.Notify(new ExportNotificationArgs(Resources.Resources.Wall, false));
                }
            }

            return walls;
        }

        /// <summary>
        /// Builds a 1D member from a beam. It counts as curved only when some analysis bar has a
        /// non-zero curvature radius and true curved members are enabled, and the shape then picks
        /// the default name prefix and the node generator. Returns null after reporting an error
        /// when fewer than two nodes are found.
        /// </summary>
        private Member GetMember(AnalysisPart part, Beam beam, CrossSection crossSection, Project project)
        {
            // Check whether it is curved Member or Not.
            var beamShape = part.AnalysisBars.Any(x => Math.Abs(x.Curvature.Radius) > 0) &&
                            IsUsingTrueCurvedMembers
                ? BeamShapeType.Curved
                : BeamShapeType.Straight;

            // Synchronized names take priority; otherwise a straight beam with id 57 becomes B57
            // and a curved one CB57.
            var memberName = Synchronization.GetMemberName(beam.Identifier.GUID) 
                             ?? (beamShape == BeamShapeType.Straight
                    ? $"B{beam.Identifier.ID}"
                    : $"CB{beam.Identifier.ID}");

            // Id is the member count plus one at creation; the caller adds the member only on
            // success.
            var member = new Member(project.Members.Count + 1, memberName, crossSection)
            {
                Role = beam.Type.GetMemberRole()
            };

            var tortetraNodes = beamShape == BeamShapeType.Straight
                ? part.GetNodesOfBeam(project, member)
                : part.GetNodesOfCurvedBeam(project, member);

            // Start and end need at least two nodes. The first and last nodes become the ends, and
            // any nodes between them are not stored by this overload.
            if (tortetraNodes.Any() && tortetraNodes.Count > 1)
            {
                member.StartNode = tortetraNodes.Any() ? tortetraNodes.First() : null;
                member.EndNode = tortetraNodes.Any() ? tortetraNodes.Last() : null;

                var partLayer = UpdateMemberLayer(project, beam, Synchronization.GetMemberName(beam.Identifier.GUID));

                if (partLayer != null)
                {
                    member.Layer = partLayer;
                }

                // When true curved members are off, beamShape is already Straight, so the first
                // branch covers every non-curved case.
                if (beamShape == BeamShapeType.Straight || !IsUsingTrueCurvedMembers)
                {
                    ApplyBeamProperties(part, beam, project, member, BeamShapeType.Straight);
                }
                else if (IsUsingTrueCurvedMembers)
                {
                    ApplyBeamProperties(part, beam, project, member, BeamShapeType.Curved);
                }

                NotifyAndSync(string.Format(
                        Resources.Resources.TORTETRA_Member_Created,
                        EntityNameToDisplayNameConverter.GetDisplayNameForEntity(beam.Type.ToString()),
                        beam.Identifier.ID, member.Role.OwnName(),
                        member.Name), member.Role.OwnName(),
                    member,
                    beam.Identifier.ID, beam.Identifier.GUID);

                // Hinges come last, after start and end nodes are set; AddHinges consults
                // ShouldReverseNodes on this member.
                AddHinges(project, part, part.AnalysisPartBarAttributes.BarStartCondition,
                    part.AnalysisPartBarAttributes.BarEndCondition, member);
            }
            else
            {
                member = null;
                StatusReporter.ReportError(string.Format(Resources.Resources.TORTETRA_Member_Creation_Failed,
                    Resources.Resources.Beam, beam.Identifier.ID));
                NotificationService.Notify(new ExportNotificationArgs(beam.Type.GetMemberRole().OwnName(), false));
            }

            return member;
        }

        /// <summary>
        /// Polybeams are always treated as straight. When unsynchronized they are named PB plus the
        /// id, and their role comes from the analysis part name, not the model type. A single node
        /// is enough to pass the check here, unlike the beam overload.
        /// </summary>
        private Member GetMember(AnalysisPart part, PolyBeam polyBeam, CrossSection crossSection, Project project)
        {
            var memberName = Synchronization.GetMemberName(polyBeam.Identifier.GUID) ?? $"PB{polyBeam.Identifier.ID}";

            var member = new Member(project.Members.Count + 1, memberName, crossSection)
            {
                Role = part.PartName.GetMemberRole()
            };

            var tortetraNodes = part.GetNodesOfBeam(project, member);
            if (tortetraNodes.Any())
            {
                member.StartNode = tortetraNodes.Any() ? tortetraNodes.First() : null;
                member.EndNode = tortetraNodes.Any() ? tortetraNodes.Last() : null;

                var partLayer = UpdateMemberLayer(project, polyBeam, Synchronization.GetMemberName(polyBeam.Identifier.GUID));

                if (partLayer != null)
                {
                    member.Layer = partLayer;
                }

                // Nodes between the first and last become inner points; e.g. 5 nodes give
                // Skip(1).Take(3), the three middle nodes.
                if (tortetraNodes.Count > 2)
                {
                    member.InnerNodes = tortetraNodes.Skip(1).Take(tortetraNodes.Count - 2)
                        .Select(x => x.ConvertToPoint())
                        .ToArray();
                }

                ApplyBeamProperties(part, polyBeam, project, member, BeamShapeType.Straight);

                NotifyAndSync(string.Format(
                        Resources.Resources.TORTETRA_Member_Created,
                        EntityNameToDisplayNameConverter.GetDisplayNameForEntity(polyBeam.Type.ToString()),
                        polyBeam.Identifier.ID, member.Role.OwnName(),
                        member.Name), member.Role.OwnName(),
                    member,
                    polyBeam.Identifier.ID, polyBeam.Identifier.GUID);

                AddHinges(project, part, part.AnalysisPartBarAttributes.BarStartCondition,
                    part.AnalysisPartBarAttributes.BarEndCondition, member);
            }
            else
            {
                member = null;
                StatusReporter.ReportError(string.Format(Resources.Resources.TORTETRA_Member_Creation_Failed,
                    Resources.Resources.Beam, polyBeam.Identifier.ID));
                NotificationService.Notify(new ExportNotificationArgs(part.PartName.GetMemberRole().OwnName(), false));
            }

            return member;
        }

        /// <summary>
        /// Sets the analysis element type, rotation, shape, geometry table, local system and
        /// offsets on a built member. The rotation setting decides whether the computed value goes
        /// to LCSRotation or to Alpha; only one of them is written.
        /// </summary>
        private void ApplyBeamProperties(AnalysisPart analysisPart, Part beam, Project project, Member member,
            BeamShapeType beamShape)
        {
            member.FEMType = FEMType.MembranElement;

            // Reads member.CrossSection.Material, so the member must already carry its cross
            // section.
            var crossSectionShape = GetProfileShapeOfMember(new TeklaPartMember { Analysis = analysisPart, Model = beam },
                member.CrossSection.Material);

            if (ExchangeSettings.TortetraRotation == TortetraRotation.LcsRotation)
            {
                member.LCSRotation = RotationValueConverter.GetRotationValue(member, beam.Position.Rotation,
                    beam.Position.RotationOffset, crossSectionShape);
            }
            else
            {
                member.Alpha = RotationValueConverter.GetRotationValue(member, beam.Position.Rotation,
                    beam.Position.RotationOffset, crossSectionShape);
            }

            member.Shape = beamShape;

            member.AddTableOfGeometry(project);
            member.LCS = LCS.MemberSystem;

            // Alignment and the Ey and Ez offsets compare the analysis part's axis location with
            // the configured MemberAxisLocation.
            member.SystemLineAlignment = MemberSystemLineAlignmentConverter.GetMemberSystemAlignment(member,
                beam.Position, analysisPart.AnalysisPartPositionProperties.AxisLocation, MemberAxisLocation,
                ExchangeSettings.TortetraRotation);
            member.Ey = MemberSystemLineAlignmentConverter.GetPlaneOffset(beam.Position, member,
                analysisPart.AnalysisPartPositionProperties.AxisLocation,
                MemberAxisLocation);
            member.Ez = MemberSystemLineAlignmentConverter.GetDepthOffset(beam.Position, member,
                analysisPart.AnalysisPartPositionProperties.AxisLocation,
                MemberAxisLocation);

            // For concrete materials with these two profile shapes, both offsets change sign. The
            // test uses the exact string Concrete.
            if (member.CrossSection.Material.Type.Equals("Concrete") && (crossSectionShape == ProfileShape.CRsh2a ||
                crossSectionShape == ProfileShape.CRsh3a))
            {
                member.Ey = -member.Ey;
                member.Ez = -member.Ez;
            }
        }

        /// <summary>
        /// Uses every analysis area of the part as the source of holes.
        /// </summary>
        private void AddOpenings(AnalysisPart part, Part plate, Project project, Member2d member2D)
        {
            AddOpenings(part, part.AnalysisAreas, plate, project, member2D);
        }

        private void AddOpenings(AnalysisPart part, IEnumerable<AnalysisArea> analysisAreas, Part plate,
            Project project, Member2d member2D)
        {
            // IgnoreOpenings skips all holes, including the boolean-part lookup.
            if (ExchangeSettings.IgnoreOpenings) return;

            // Cutting parts of this plate with their outline points, used to give each opening the
            // GUID of the boolean part it overlaps.
            Dictionary<BooleanPart, List<Point>> openingPartPoints = GetBooleanParts(plate);

            foreach (var analysisArea in analysisAreas)
            {
                // Holes from every given analysis area are added to this one member. Walls pass
                // only the area of the exported member, so each wall gets its own holes.
                if (analysisArea.AreaHoles.Count > 0)
                {
                    foreach (var areaHole in analysisArea.AreaHoles)
                    {
                        // Id and name follow the project's opening count; e.g. with 3 openings the
                        // next gets id 4 and the name Opening-0004, since the format pads to at
                        // least four digits.
                        var memberGeometries = new Member2dGeometries
                        {
                            Id = project.Member2dOpenings.Count + 1,
                            Name = $"Opening-{project.Member2dOpenings.Count + 1:#######0000}",
                            Member2d = member2D
                        };

                        // Each hole position is turned into a project node through
                        // CreateOrGetNode, with the opening as owner.
                        var openingNodes = areaHole.Positions.Select(x =>
                                PositionConverters.CreateOrGetNode(AnalysisNodeConverter.GetXyzTuple(x.Node), project,
                                    memberGeometries))
                                .ToList();

                        openingNodes.ForEach(x =>
                        {
                            memberGeometries.Add(true, x, Member2dEdgeType.Arc);
                        });

                        project.Member2dOpenings.Add(memberGeometries);

                        // Falls back to the opening name when no boolean part matches, so a
                        // non-empty sync key is always passed.
                        var guid = GetGuid(plate, openingNodes, openingPartPoints);
                        guid = string.IsNullOrEmpty(guid) ? memberGeometries.Name : guid;

                        NotifyAndSync(Resources.Resources.TORTETRA_2DOpening_Created,
                            Resources.Resources.Opening, memberGeometries, part.ID.ID,
                            guid);
                    }
                }
            }
        }

        /// <summary>
        /// Collects outline points for each boolean part whose father is this plate. Contour-plate
        /// cutters use their contour points, and beam cutters use the vertices of the first solid
        /// face whose normal equals the plate normal. Other cutters are listed with no points.
        /// </summary>
        private Dictionary<BooleanPart, List<Point>> GetBooleanParts(Part plate)
        {
            var booleanParts = _booleanPartCollection.Where(x => x.Father is Part &&
                                                                 ((x.Father as Part).Identifier.ID ==
                                                                  plate.Identifier.ID)).Select(x => x).ToList();

            var booleanPartPts = new Dictionary<BooleanPart, List<Point>>();

            GeometricPlane currentPlate = new GeometricPlane(plate.GetCoordinateSystem());
            foreach (BooleanPart booleanPart in booleanParts)
            {
                List<Point> partPts = new List<Point>();
                if (booleanPart.OperativePart is ContourPlate)
                {
                    var cPlate = booleanPart.OperativePart as ContourPlate;
                    var points = cPlate.Contour.ContourPoints;
                    // Cutters without contour points are left out of the result.
                    if(points == null)continue;
                    partPts = points.Cast<Point>().ToList();
                }
                else if (booleanPart.OperativePart is Beam)
                {
                    var beam = booleanPart.OperativePart as Beam;
                    var bSolid = beam.GetSolid();
                    var fEnumerator = bSolid.GetFaceEnumerator();
                    while (fEnumerator.MoveNext())
                    {
                        Face f = fEnumerator.Current;
                        var norm = f.Normal;

                        // Only faces facing the same way as the plate normal are used.
                        if (PositionConverters.IsVectorEquals(currentPlate.GetNormal(), norm))
                        {
                            var lEnumerator = f.GetLoopEnumerator();
                            while (lEnumerator.MoveNext())
                            {
                                var loop = lEnumerator.Current as Loop;
                                if (loop != null)
                                {
                                    var vEnumerator = loop.GetVertexEnumerator();
                                    while (vEnumerator.MoveNext())
                                    {
                                        Point p = vEnumerator.Current;
                                        if (p != null)
                                            partPts.Add(p);
                                    }
                                }
                            }
                            // Stops after the first matching face, so only that face's loops
                            // contribute points.
                            break;
                        }
                    }
                }

                booleanPartPts.Add(booleanPart, partPts);
            }

            return booleanPartPts;
        }

        /// <summary>
        /// Projects opening nodes and cutter points onto the plate plane and converts them to plate
        /// UV coordinates. It accepts the first cutter where more than half of its points lie
        /// inside the opening, or more than half of the opening's points lie inside the cutter.
        /// Example: 3 of a cutter's 4 points inside the opening give 0.75 and match. Returns empty
        /// when nothing matches or there are no nodes.
        /// </summary>
        private string GetGuid(Part plate, List<Node> openingNodes,
            Dictionary<BooleanPart, List<Point>> booleanPartPts)
        {
            var guid = string.Empty;
            if (openingNodes.Any())
            {
                var plane = new GeometricPlane(plate.GetCoordinateSystem());
                // Node coordinates are converted back to model length units before projection.
                var openingPoints = openingNodes.Select(x => new Point(x.X.ToTeklaLength(), x.Y.ToTeklaLength(), x.Z.ToTeklaLength()))
                    .Select(p => Projection.PointToPlane(p, plane))
                    .Select(x => Geometrics.GetUvPoint(plate, x))
                    .ToList();

                foreach (var item in booleanPartPts)
                {
                    if (item.Key.Father.Identifier.ID == plate.Identifier.ID)
                    {
                        var partPoints = item.Value.Select(x =>
                        {
                            var p = Projection.PointToPlane(x, plane);
                            return Geometrics.GetUvPoint(plate, p);
                        }).ToList();

                        // For a cutter with no points this ratio is 0/0, which is NaN and never
                        // exceeds 0.5.
                        var partInsideOpeningRatio = partPoints.Count(x => openingPoints.IsInsidePolygon(x))/(double)partPoints.Count;
                        var openingInsidePartRatio = openingPoints.Count(x => partPoints.IsInsidePolygon(x))/(double)openingPoints.Count;

                        if (partInsideOpeningRatio > 0.5 || openingInsidePartRatio > 0.5)
                        {
                            guid = item.Key.Identifier.GUID.ToString();
                            break;
                        }
                    }
                }
            }

            return guid;
        }

        /// <summary>
        /// Walks the area's edges in order. Each edge whose connectivity yields a line hinge gets
        /// one, bound to the member and the edge's index.
        /// </summary>
        private void AddLineHinges(AnalysisArea partArea, Part part, Project project, Member2d member2D)
        {
            for (var i = 0; i < partArea.Area.Edges.Count; i++)
            {
                AnalysisEdge edge = partArea.Area.Edges[i];

                Member2dLineHinge member2DLineHinge = CreateLineHinge(project, edge.Connectivity);
                if (member2DLineHinge == null) continue;

                member2DLineHinge.Member = member2D;
                member2DLineHinge.Edge = i;

                NotifyAndSync(
                    string.Format(Resources.Resources.Line_Hinge_Created, member2DLineHinge.Name, member2D.Name),
                    EntityNameToDisplayNameConverter.GetDisplayNameForEntity(
                        typeof (Member2dLineHinge).Name),
                    member2DLineHinge, part.Identifier.ID, part.Identifier.GUID);

                project.Member2dLineHinges.Add(member2DLineHinge);
            }
        }

        /// <summary>
        /// Builds start and end hinges from the analysis part's end conditions, swapping positions
        /// when the member's nodes are reversed, then combines them. A single hinge is kept as is,
        /// two equal hinges merge into one BeginEnd hinge, and two different ones are both kept
        /// with the end hinge's id raised by one. AddHingesToProject reassigns every id afterwards.
        /// </summary>
        private void AddHinges(Project project, AnalysisPart part, AnalysisPartEnd partStart,
            AnalysisPartEnd partEnd, Member member)
        {
            // IgnoreMemberRelease suppresses all member hinges.
            if (ExchangeSettings.IgnoreMemberRelease) return;

            var startHing = GetHinge(project, part, partStart, member,
                member.ShouldReverseNodes() ? HingePosition.End : HingePosition.Start);
            var endHinge = GetHinge(project, part, partEnd, member,
                member.ShouldReverseNodes() ? HingePosition.Start : HingePosition.End);
            var sortedHinges = new List<MemberHinge>();
            if (startHing != null && endHinge == null)
            {
                sortedHinges.Add(startHing);
            }
            else if (startHing == null && endHinge != null)
            {
                sortedHinges.Add(endHinge);
            }
            else if (startHing != null && startHing.CompareHinge(endHinge))
            {
                // The merged hinge copies all six release components from the start hinge.
                sortedHinges.Add(new MemberHinge(startHing.Id)
                {
                    Name = $"H-{startHing.Id}",
                    Member = member,
                    Position = HingePosition.BeginEnd,
                    Ux = startHing.Ux,
                    Uy = startHing.Uy,
                    Uz = startHing.Uz,
                    FiX = startHing.FiX,
                    FiY = startHing.FiY,
                    FiZ = startHing.FiZ
                });
            }
            else if (startHing != null)
            {
                sortedHinges.Add(startHing);

                endHinge.Id += 1;
                endHinge.Name = $"H-{endHinge.Id}";
                sortedHinges.Add(endHinge);
            }

            AddHingesToProject(project, part, sortedHinges);
        }

        /// <summary>
        /// Gives each hinge a stable id and name before adding it to the project and recording it
        /// for synchronization.
        /// </summary>
        private void AddHingesToProject(Project project, AnalysisPart part, List<MemberHinge> higesToAdd)
        {
            // Hinges known from a previous sync keep their id and name, matched by the Guid of
            // their details. New ones get ids after the highest id among old records and project
            // hinges. Example: old max 7 and project max 9 make two new hinges H-10 and H-11.
            var existingHinges = Synchronization.GetOldObjects<MemberHingeDetail>()
                .ToDictionary(x => x.Guid, x => x);

            var projectHinges = project.MemberHinges.Values.Cast<MemberHinge>().ToList();

            var maxId = Math.Max(existingHinges.Any() ? existingHinges.Values.Max(x => x.Id) : 0,
                projectHinges.Any() ? projectHinges.Max(x => x.Id) : 0);

            higesToAdd.ForEach(x =>
            {
                var details = x.GetDetails(Ralnelix.Tek.Utilities.EnvironmentData.LongDateFormat);
                var hinge = existingHinges.ContainsKey(details.Guid) ? existingHinges[details.Guid] : null;

                if (hinge != null)
                {
                    x.Id = hinge.Id;
                    x.Name = hinge.Name;
                }
                else
                {
                    x.Id = maxId + 1;
                    x.Name = $"H-{maxId + 1}";
                    maxId++;
                }

                // The member name serves as the sync key in place of a GUID.
                NotifyAndSync(
                    string.Format(Resources.Resources.Hinge_Created,
                        x.Name, x.Member.Name),
                    EntityNameToDisplayNameConverter.GetDisplayNameForEntity(typeof (MemberHinge).Name), x,
                    part.ID.ID,
                    x.Member.Name);

                project.MemberHinges.Add(x);
            });
        }

        private MemberHinge GetHinge(Project project, AnalysisPart part, AnalysisPartEnd partEnd,
            Member member, HingePosition position)
        {
            // A null from CreateHinge is passed on; a created hinge is named after its id and
            // bound to the member.
            var hinge = CreateHinge(project, partEnd.Connectivity, position);

            if (hinge != null)
            {
                hinge.Name = $"H-{hinge.Id}";
                hinge.Member = member;
            }

            return hinge;
        }

        /// <summary>
        /// Finds the layer named after the part class, or creates one with an id from the layer
        /// count and the part's type name as comment. It is added to project.Layers in both cases.
        /// </summary>
        private void AddLayer(Project project, Part part)
        {
            if (part == null) return;
            var partClass = part.Class;
            var layerName = project.Layers.FirstOrDefaultWithName(partClass);

            if (layerName == null)
            {
                layerName = new Layer
                {
                    Id = project.Layers.Count + 1,
                    Name = partClass,
                    Comment = part.GetType().Name
                };
            }

            project.Layers.Add(layerName);
        }

        private void MapData(Project project)
        {
            // Unknown-material sections are updated before the section dialog opens, and cross
            // sections are registered with synchronization only after both dialogs.
            MaterialMapper.ShowTeklaMaterialMappingDialog(Synchronization);
            _unknownMaterialSections.ForEach(x => { CrossSectionMapper.UpdateTeklaSection(x); });
            CrossSectionMapper.ShowTeklaSectionMappingDialog();
            project.CrossSections.Values.Cast<CrossSection>().ToList().ForEach(x => Synchronization.AddCrossSection(x));
        }

        private void AddReinforcementMaterials(Project project)
        {
            // Grades come from every rebar group and circle rebar group in the whole model, even
            // in selected export. Each distinct grade is added once as a Rebar material.
            var reinforcementMaterials = ModelObjectsDictionary.Values.OfType<RebarGroup>()
                .Concat(ModelObjectsDictionary.Values.OfType<CircleRebarGroup>().Cast<BaseRebarGroup>())
                .Select(x => x.Grade).Distinct();

            foreach (var materialName in reinforcementMaterials)
            {
                AddMaterial(project, materialName, MaterialType.Rebar);
            }
        }

        /// <summary>
        /// Reuses a same-named project material. A new one gets id count plus one, its type's name
        /// and a custom code, and is sent to the material mapper. Add is called in both cases.
        /// </summary>
        private Material AddMaterial(Project project, string materialName, MaterialType materialType)
        {
            var material = project.Materials.FirstOrDefaultWithName(materialName);

            if (material == null)
            {
                material = new Material(project.Materials.Count + 1, materialName, 0.0, materialType.OwnName(),
                    Material.MaterialCode.CustomCode);
                MaterialMapper.MapTeklaMaterial(material);
            }

            project.Materials.Add(material);
            return material;
        }

        /// <summary>
        /// Gathers the profile name, shape, parametric parameters and analysis section points, and
        /// lets the section mapper build the cross section. Only a non-null result is added to the
        /// project.
        /// </summary>
        private CrossSection AddCrossSection(
            Project project,
            TeklaPartMember teklaMember, Material material)
        {
            var analysisCrossSection = teklaMember.Analysis.Profile;

            var profileName = GetProfileName(teklaMember);

            var profileShape = GetProfileShapeOfMember(teklaMember, material);

            var parameters = TeklaCore.GetParametricProfile(profileName).Parameters;

            var crossSectionPoints = analysisCrossSection.GetCrossSectionPoints();

            var crossSection = CrossSectionMapper.MapTeklaSection(
                profileName, profileShape, parameters, crossSectionPoints, material);
            if (crossSection != null)
            {
                project.CrossSections.Add(crossSection);
            }

            // material.Type holds the type's name string here, so it is converted back to test for
            // Other; a section is queued once.
            if (Ralnelix.Tek.Utilities.MaterialTypeConverter.GetMaterialType(material.Type) == MaterialType.Other &&
                !_unknownMaterialSections.Contains(crossSection))
            {
                _unknownMaterialSections.Add(crossSection);
            }

            return crossSection;
        }

        /// <summary>
        /// Uses the same profile-name fallback as AddCrossSection, so shape and section refer to
        /// the same profile.
        /// </summary>
        private ProfileShape GetProfileShapeOfMember(TeklaPartMember teklaMember, Material material)
        {
            var analysisCrossSection = teklaMember.Analysis.Profile;

            var profileName = GetProfileName(teklaMember);

            return analysisCrossSection.FindProfileShape(profileName, material);
        }

        /// <summary>
        /// Outline from the analysis area, starting with its last position (see
        /// GetAnalysisAreaPositions). Each point becomes a node entered as an Arc edge.
        /// </summary>
        private void GenerateGeometryTable(Project project, AnalysisArea analysisArea, Member2d member)
        {
            var positions = GetAnalysisAreaPositions(analysisArea);
            foreach (var position in positions)
            {
                var node = position.CreateOrGetNode(project, member);
                member.TableOfGeometry.Add(true, node, Member2dEdgeType.Arc);
            }
        }

        /// <summary>
        /// Outline taken directly from the plate's contour points in their stored order.
        /// </summary>
        private void GenerateGeometryTable(Project project, Contour contour, Member2d member)
        {
            foreach (Point position in contour.ContourPoints)
            {
                var node = position.CreateOrGetNode(project, member);
                member.TableOfGeometry.Add(true, node, Member2dEdgeType.Arc);
            }
        }

        /// <summary>
        /// Treats the analysis outline as deviated when its edges cross, when its count of distinct
        /// Z levels (rounded to 5 decimals) differs from the contour's, or when the axis location
        /// is not one of the four listed. Example: a flat contour with one Z level and a sloped
        /// analysis area with two levels is deviated.
        /// </summary>
        private bool IsAnalysisLineDeviatedForSlab(ContourPlate plate, AnalysisPart part)
        {
            var zValues =
                plate.Contour.ContourPoints.Cast<Point>()
                    .ToList()
                    .GroupBy(x => Math.Round(x.Z, 5));

            List<AnalysisPartPositionProperties.AxisLocationEnum> validAxisLocation =
                new List<AnalysisPartPositionProperties.AxisLocationEnum>
                {
                    AnalysisPartPositionProperties.AxisLocationEnum.MiddleTHenK,
                    AnalysisPartPositionProperties.AxisLocationEnum.MiddleMiddle,
                    AnalysisPartPositionProperties.AxisLocationEnum.MiddleTop,
                    AnalysisPartPositionProperties.AxisLocationEnum.TopMiddle
                };

            var points = GetAnalysisAreaPositions(part.AnalysisAreas[0]);

            // An empty area gives 0 levels, which differs from any non-empty contour.
            int anaZValueCount = points.Any()
                ? points.GroupBy(x => Math.Round(x.Z, 5)).Count()
                : 0;

            var analysisError = zValues.Count() != anaZValueCount;
            var axisLocationError = !validAxisLocation.Contains(part.AnalysisPartPositionProperties.AxisLocation);

            return CheckForIntersectingLines(points) || analysisError || axisLocationError;
        }

        /// <summary>
        /// Builds each edge in turn, wrapping the last point back to the first, and tests it
        /// against all earlier edges. Parallel edges give infinite or NaN intersections and are
        /// skipped. A pair counts as crossing when the intersection fails the coordinate
        /// comparisons at both endpoints of the new edge.
        /// </summary>
        public bool CheckForIntersectingLines(IList<Vector> points)
        {
            var lines = new List<Line>();
            for (var i = 0; i < points.Count; i++)
            {
                var point0 = points[i];
                var point1 = points[(i + 1) % points.Count];
                // The edge under test runs from point1 to point0; the stored copy below runs from
                // point0 to point1.
                var line0 = new Line(point1, point0);

                if (lines.Any())
                {
                    foreach (var line1 in lines)
                    {
                        var intersectPoint = line0.Intersect(line1);

                        if (double.IsInfinity(intersectPoint.X) || double.IsInfinity(intersectPoint.Y) ||
                            double.IsInfinity(intersectPoint.Z) || double.IsNaN(intersectPoint.X) ||
                            double.IsNaN(intersectPoint.Y) || double.IsNaN(intersectPoint.Z)) continue;

                        var isIntersect0 = intersectPoint.X.ToAbs() >= point0.X.ToAbs() &&
                                           intersectPoint.Y.ToAbs() >= point0.Y.ToAbs() &&
                                           intersectPoint.Z.ToAbs() >= point0.Z.ToAbs();

                        var isIntersect1 = intersectPoint.X >= point1.X.ToAbs() &&
                                           intersectPoint.Y.ToAbs() >= point1.Y.ToAbs() &&
                                           intersectPoint.Z.ToAbs() >= point1.Z.ToAbs();

                        if (!isIntersect0 && !isIntersect1)
                        {
                            return true;
                        }
                    }
                }

                lines.Add(new Line(point0, point1));
            }

            return false;
        }

        /// <summary>
        /// Deviated when any two edges overlap or the axis location is outside the five listed.
        /// </summary>
        private bool IsAnalysisLineDeviatedForWall(AnalysisPart part, AnalysisArea area)
        {
            var points = GetAnalysisAreaPositions(area);

            var isDeviated = CheckForOverLapping(points);

            List<AnalysisPartPositionProperties.AxisLocationEnum> validAxisLocation =
                new List<AnalysisPartPositionProperties.AxisLocationEnum>
                {
                    AnalysisPartPositionProperties.AxisLocationEnum.BackTopLeft,
                    AnalysisPartPositionProperties.AxisLocationEnum.BackTopRight,
                    AnalysisPartPositionProperties.AxisLocationEnum.MiddleTop,
                    AnalysisPartPositionProperties.AxisLocationEnum.TopMiddle,
                    AnalysisPartPositionProperties.AxisLocationEnum.BottomRight
                };

            var axisLocationError = !validAxisLocation.Contains(part.AnalysisPartPositionProperties.AxisLocation);

            return axisLocationError || isDeviated;
        }

        /// <summary>
        /// Tests each edge, wrapping around, against all earlier edges with IsOverlap and returns
        /// true at the first overlap. Zero or one point leaves no pair to test, so the result is
        /// false.
        /// </summary>
        public bool CheckForOverLapping(IList<Vector> points)
        {
            var lines = new List<Line>();
            for (var i = 0; i < points.Count; i++)
            {
                var point0 = points[i];
                var point1 = points[(i + 1) % points.Count];
                var line0 = new Line(point1, point0);

                if (lines.Any())
                {
                    if (lines.Any(line1 => line0.IsOverlap(line1)))
                    {
                        return true;
                    }
                }

                lines.Add(new Line(point0, point1));
            }

            return false;
        }


        /// <summary>
        /// Rotates the positions by one: the last comes first, then all the others in order.
        /// Example: A, B, C, D gives D, A, B, C. An empty area gives an empty list.
        /// </summary>
        private List<Vector> GetAnalysisAreaPositions(AnalysisArea analysisArea)
        {
            var analysisAreaPositions = analysisArea.Area.Positions;
            if (!analysisAreaPositions.Any()) return new List<Vector>();
            var positions = new List<Vector>
            {
                analysisAreaPositions.Last().Node.Position
            };

            analysisAreaPositions.Take(analysisAreaPositions.Count - 1).ToList()
                .ForEach(x => positions.Add(x.Node.Position));

            return positions;
        }

        private Layer GetLayer(Project project, string partClass)
        {
            // Null when no layer is stored under the part class.
            return project.Layers.ContainsKey(partClass) ? project.Layers[partClass] : null;
        }

        private string GetProfileName(TeklaPartMember teklaMember)
        {
            var profileName = teklaMember.Analysis.Profile.Name;
            // Falls back to the model part's profile string when the analysis profile has no name;
            // a null Model gives null.
            return string.IsNullOrEmpty(profileName) ? teklaMember.Model?.Profile.ProfileString : profileName;
        }
    }
}
