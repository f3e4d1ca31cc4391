/*
 * Turns each structural member of the project into a Tekla straight beam or poly beam, inserting
 * new parts, modifying changed ones and, when enabled, deleting leftover ones. Start clears cached
 * model data and prepares the model and analysis model; Build runs BuildBeams and then
 * DeleteBeams; Commit commits the Tekla changes. BuildBeams consumes GetBeams, which picks the
 * part kind for each member and compares it with the existing part to choose Create, Update or
 * NotChanged. The two part collections are shared state: each matched part is removed from them,
 * so what remains after building is what DeleteBeams considers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Object = Tekla.Structures.Model.Object;
using Plane = Tekla.Structures.Model.Position.PlaneEnum;
using Point = Tekla.Structures.Geometry3d.Point;
using Position = Tekla.Structures.Model.Position;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekBeamsBuilder : TeklaBuilderBase
    {
        /// <summary>
        /// Existing Tekla beams looked up by GUID, rebuilt by InitCollections on each BuildBeams
        /// run.
        /// </summary>
        private TekObjectCollection<Beam> _beamsCollection;
        private TekObjectCollection<PolyBeam> _polyBeamsCollection;
        /// <summary>
        /// Analysis parts of the model named AnalysisModelName, looked up by part ID to learn
        /// whether a part's reference line differs; if it does, position and geometry are left
        /// untouched.
        /// </summary>
        private TekAnalysisPartCollection _analysisPartCollection;

        public TekBeamsBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        { }

        /// <summary>
        /// Both singleton caches are cleared before the model and analysis model are created, so
        /// nothing from an earlier run is reused.
        /// </summary>
        public override void Start()
        {
            Core.TeklaModel.TeklaModel.Instance.Clear();
            TeklaAnalysis.Instance.Clear();
            CreateModel();
            CreateAnalysisModel();
            SelectAnalyticalModel();
        }

        public override long GetWorkUnits()
        {
            // One unit per project member, because BuildBeams reports progress once per member,
            // including members skipped for lack of geometry.
            return Project.Members.Count;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            Core.TeklaModel.TeklaModel.Instance.Clear();
            BuildBeams(currentlyProcessed, totalUnits);
            // Must follow BuildBeams, because deletion relies on matched parts having been removed
            // from the collections during building.
            DeleteBeams();
        }

        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }

        private void DeleteBeams()
        {
            if (!ExchangeSettings.DeleteMembers) return;

            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Deleting_Tekla_Members));

            // The collections stay null if BuildBeams never reached InitCollections, for example
            // when 1D members are ignored, and nothing is deleted then.
            if (_beamsCollection != null)
            {
                // Candidates are unmatched beams that are not panels or footings, are stored in
                // the model (ID above zero) and have a GUID that the synchronization maps to a
                // member name.
                foreach (var beam in _beamsCollection.Get().Where(x => x.Type != Beam.BeamTypeEnum.PANEL
                                                                   && x.Type != Beam.BeamTypeEnum.PAD_FOOTING
                                                                   && x.Type != Beam.BeamTypeEnum.STRIP_FOOTING
                                                                   && x.Identifier.ID > 0
                                                                   && !string.IsNullOrEmpty(Synchronization.GetMemberName(x.Identifier.GUID))))
                {
                    DeletePart(beam, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(beam.Type.ToString()));
                }
            }

            if (_polyBeamsCollection != null)
            {
                foreach (var polyBeam in _polyBeamsCollection.Get().Where(x => x.Identifier.ID > 0
                                                                               && !string.IsNullOrEmpty(Synchronization.GetMemberName(x.Identifier.GUID))))
                {
                    DeletePart(polyBeam, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(polyBeam.Type.ToString()));
                }
            }
        }

        private void BuildBeams(long currentlyProcessed, long totalUnits)
        {
            // With 1D members ignored, nothing is built, no progress is reported and the
            // collections are not initialised.
            if (ExchangeSettings.Ignore1DMembers) return;

            InitCollections();
            foreach (var beam in GetBeams())
            {
                var part = beam.Item1;
                var bimMember = beam.Item2;
                var modificationType = beam.Item3;
                var modificationString = beam.Item4;
                if (modificationType == EntityState.Create) //Insert
                {
                    // An empty profile string skips Insert entirely and is reported as a failed
                    // insertion.
                    if (!string.IsNullOrEmpty(part.Profile.ProfileString) && part.Insert())
                    {
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Column_Inserted, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), bimMember.Name));
                        NotificationService.Notify(new ImportNotificationArgs(EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), true));
                    }
                    else
                    {
                        StatusReporter.ReportError(string.Format(Resources.Resources.Column_Insertion_Failed, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), bimMember.Name));
                        NotificationService.Notify(new ImportNotificationArgs(EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), false));
                    }
                }
                else if (modificationType == EntityState.Update) //Modify
                {
                    if (part.Modify())
                    {
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Column_Modified, modificationString, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), bimMember.Name));
                        NotificationService.Notify(new ImportNotificationArgs(EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), true));
                    }
                    else
                    {
                        StatusReporter.ReportError(string.Format(Resources.Resources.Column_Update_Failed, EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), bimMember.Name));
                        NotificationService.Notify(new ImportNotificationArgs(EntityNameToDisplayNameConverter.GetDisplayNameForEntity(bimMember.Role.OwnName()), false));
                    }
                }
                else if (part == null)
                {
                    StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_Ignored_As_There_Is_No_Valid_Data, bimMember?.Name));
                }
                else if (modificationType == EntityState.NotChanged)
                {
                    NotificationService.Notify(new ImportNotificationArgs(bimMember.Role.OwnName(), null));
                }

                // Post-increment reports the count before this member; for example, starting at 0
                // with three members it reports 0, 1 and 2. Only the local copy is incremented.
                NotifyProgress(currentlyProcessed++, totalUnits, Resources.Resources.Status_Creating_Tekla_1D_Members);
            }
        }

        /// <summary>
        /// Lazily yields one tuple per member: the part, the member, its state and a text listing
        /// what changed. Objects that are not a Member, or that have fewer than two geometry
        /// entries, yield a null part. With more than two entries a poly beam is used, unless a
        /// straight beam already exists for the member and its stored nodes still match. Two
        /// entries always give a straight beam.
        /// </summary>
        public IEnumerable<Tuple<Part, Member, EntityState, string>> GetBeams()
        {
            foreach (var bimMember in Project.Members)
            {
                var member = bimMember as Member;
                if (member?.TableOfGeometry == null || member.TableOfGeometry.Count <= 1)
                {
                    yield return new Tuple<Part, Member, EntityState, string>(null, member, EntityState.NotChanged, "");
                    continue;
                }

                EntityState modificationType;
                var modifications = new List<string>();
                var part = member.TableOfGeometry.Count > 2 && !IsNodesAreEqual(member, Synchronization.GetMemberGuid(member.Name))
                    ? GetPolyBeam(member, out modificationType, modifications)
                    : GetBeam(member, out modificationType, modifications);

                var modificationString = GetStringForModifications(modifications);
                yield return new Tuple<Part, Member, EntityState, string>(part, member, modificationType, modificationString);
            }

        }

        /// <summary>
        /// Returns true only when the GUID is known to the synchronization, a straight beam with
        /// that GUID is in _beamsCollection, and the member's current nodes match the nodes the
        /// synchronization stored. Relies on InitCollections having run; new Guid throws
        /// FormatException for a string that is not a GUID.
        /// </summary>
        private bool IsNodesAreEqual(Member member, string guid)
        {
            if (string.IsNullOrEmpty(guid) || string.IsNullOrEmpty(Synchronization.GetName(new Guid(guid)))) return false;
            var beam = _beamsCollection.Get(guid);
            if (beam == null) return false;

            var nodes = GetNodes(member);
            var nodeDetails = Synchronization.GetMemberNodes(new Guid(guid));
            var nodesPoints = ConvertNodeDetailsToPoints(nodeDetails);
            return PositionConverters.ComparePoints(nodes, nodesPoints);
        }

        private void InitCollections()
        {
            _beamsCollection = new TekObjectCollection<Beam>(StatusReporter);
            _polyBeamsCollection = new TekObjectCollection<PolyBeam>(StatusReporter);
            _analysisPartCollection = new TekAnalysisPartCollection(StatusReporter, AnalysisModelName);
        }

        /// <summary>
        /// SetBasicProperties may set the state to NotChanged, and the end-point check then decides
        /// the final state. Only the first and last nodes are compared. For example, an existing
        /// beam with equal properties but a moved end goes from NotChanged to Update, gets Geometry
        /// added to modifications and has its points overwritten. A Create state is never changed
        /// here.
        /// </summary>
        private Beam GetBeam(Member member, out EntityState entityState, List<String> modifications)
        {
            if (_analysisPartCollection == null) InitCollections();
            var guid = Synchronization.GetMemberGuid(member.Name);
            var tEntity = CreateOrGetBeam(member, guid, out entityState);
            var analysisPart = _analysisPartCollection.Get(tEntity.Identifier.ID);

            var nodes = SetBasicProperties(member, tEntity, analysisPart, ref entityState, modifications);
            var bimPoints = new List<Node>() { nodes.First(), nodes.Last() };
            var comparisonResult = PositionConverters.ComparePoints(bimPoints, new List<Point>() { tEntity.StartPoint, tEntity.EndPoint });
            if (!comparisonResult)
            {
                modifications.Add(Resources.Resources.Geometry ?? string.Empty);
            }

            if (entityState == EntityState.NotChanged && comparisonResult)
            {
                entityState = EntityState.NotChanged;
            }
            else
            {
                if (entityState == EntityState.NotChanged)
                    entityState = EntityState.Update;
                // When the analysis part's reference line differs, the Tekla end points are kept
                // and are not overwritten by the member's nodes.
                if (analysisPart == null || !analysisPart.IsReferenceLineIsDifferentFor1D(AnalysisModel))
                {
                    tEntity.StartPoint.X = bimPoints[0].X;
                    tEntity.StartPoint.Y = bimPoints[0].Y;
                    tEntity.StartPoint.Z = bimPoints[0].Z;
                    tEntity.EndPoint.X = bimPoints[1].X;
                    tEntity.EndPoint.Y = bimPoints[1].Y;
                    tEntity.EndPoint.Z = bimPoints[1].Z;
                }
            }

            return tEntity;
        }

        /// <summary>
        /// Same flow as GetBeam, but every node is compared against the contour points, and on a
        /// change the whole contour is rebuilt from the nodes.
        /// </summary>
        private Part GetPolyBeam(Member member, out EntityState entityState, List<String> modifications)
        {
            if (_analysisPartCollection == null) InitCollections();
            var guid = Synchronization.GetMemberGuid(member.Name);
            var tEntity = CreateOrGetPolyBeam(member, guid, out entityState);
            var analysisPart = _analysisPartCollection.Get(tEntity.Identifier.ID);

            var nodes = SetBasicProperties(member, tEntity, analysisPart, ref entityState, modifications);
            var comparisonResult = PositionConverters.ComparePoints(nodes, tEntity.Contour.ContourPoints.Cast<Point>().ToList());
            if (!comparisonResult)
            {
                modifications.Add(Resources.Resources.Geometry ?? string.Empty);
            }

            if (entityState == EntityState.NotChanged && comparisonResult)
            {
                entityState = EntityState.NotChanged;
            }
            else
            {
                if (entityState == EntityState.NotChanged)
                    entityState = EntityState.Update;
                if (analysisPart == null || !analysisPart.IsReferenceLineIsDifferentFor1D(AnalysisModel))
                {
                    AddPolyBeamContour(member, tEntity, nodes);
                }
            }

            return tEntity;
        }

        /// <summary>
        /// A member with role Beam gives the BEAM type and any other role gives COLUMN. A part
        /// found by GUID is taken out of the collection so DeleteBeams skips it; otherwise a new
        /// unsaved part is returned with state Create. The GUID is first passed to Delete on the
        /// straight-beam collection, because a member can switch between the two part kinds.
        /// </summary>
        private PolyBeam CreateOrGetPolyBeam(Member member, string guid, out EntityState entityState)
        {
            _beamsCollection?.Delete(guid);
            PolyBeam.PolyBeamTypeEnum bimType = (member.Role == MemberRole.Beam) ? PolyBeam.PolyBeamTypeEnum.BEAM : PolyBeam.PolyBeamTypeEnum.COLUMN;
            entityState = EntityState.Update;
            var tEntity = _polyBeamsCollection?.Get(guid);
            if (tEntity == null)
            {
                tEntity = new PolyBeam(bimType);
                entityState = EntityState.Create;
            }
            else
            {
                _polyBeamsCollection?.Remove(tEntity);
            }

            return tEntity;
        }
        /// <summary>
        /// Mirrors CreateOrGetPolyBeam for straight beams, passing the GUID to Delete on the
        /// poly-beam collection first.
        /// </summary>
        private Beam CreateOrGetBeam(Member member, string guid, out EntityState entityState)
        {
            _polyBeamsCollection?.Delete(guid);
            entityState = EntityState.Update;
            Beam.BeamTypeEnum bimType = (member.Role == MemberRole.Beam) ? Beam.BeamTypeEnum.BEAM : Beam.BeamTypeEnum.COLUMN;
            var tEntity = _beamsCollection?.Get(guid);
            if (tEntity == null)
            {
                tEntity = new Beam(bimType);
                entityState = EntityState.Create;
            }
            else
            {
                _beamsCollection?.Remove(tEntity);
            }

            return tEntity;
        }

        /// <summary>
        /// The contour is replaced, not extended. Shapes other than Arc, Freeform and Converted
        /// only raise a warning, and their contour is still built from the nodes.
        /// </summary>
        private void AddPolyBeamContour(Member member, PolyBeam tEntity, List<Node> nodes)
        {
            tEntity.Contour = new Contour();
            switch (member.Shape)
            {
                case BeamShapeType.Arc:
                case BeamShapeType.Freeform:
                    break;
                case BeamShapeType.Converted:
                    break;
                default:
                    StatusReporter.ReportWarning(string.Format(
                        Resources.Resources.NotSupported_BeamShape,
                        member.Role.OwnName(),
                        member.Name,
                        member.Shape.OwnName()));
                    break;
            }
            // An arc with exactly three nodes gets an arc chamfer on its middle point, so the part
            // passes through the three points as an arc. Any other node count or shape becomes
            // straight segments through every node.
            if (member.Shape == BeamShapeType.Arc && nodes.Count == 3)
            {
                // Start point
                var startNode = nodes[0];
                var middleNode = nodes[1];
                var endNode = nodes[2];
                tEntity.Contour.ContourPoints.Add(new ContourPoint(new Point(startNode.X, startNode.Y, startNode.Z), null));
                tEntity.Contour.ContourPoints.Add(new ContourPoint(new Point(middleNode.X, middleNode.Y, middleNode.Z), new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)));
                tEntity.Contour.ContourPoints.Add(new ContourPoint(new Point(endNode.X, endNode.Y, endNode.Z), null));
            }
            else
            {
                nodes.ForEach(node =>
                {
                    tEntity.Contour.ContourPoints.Add(new ContourPoint(new Point(node.X, node.Y, node.Z), null));
                });
            }
        }

        /// <summary>
        /// Returns the member's nodes for the caller's geometry check. Rotation is derived from the
        /// first two nodes, so at least two Member2dGeometry entries are needed.
        /// </summary>
        private List<Node> SetBasicProperties(Member member, Part tEntity, AnalysisPart analysisPart, ref EntityState entityState, List<String> modifications)
        {
            var nodes = GetNodes(member);
            MemberSystemLineAlignmentConverter.GetAxisPosition(member, out int plane, out int depth, out double planeOffset, out double depthOffset);
            RotationValueConverter.GetTeklaRotationOffset(member, nodes[0], nodes[1], out Position.RotationEnum rotation, out double rotationOffset);
            // Only a positive Alpha triggers the warning, and the value is never applied.
            if (member.Alpha > 0)
            {
                StatusReporter.ReportWarning(string.Format(Resources.Resources.Alpha_Rotation_Ignored, member.Role.OwnName(), member.Name));
            }
            // The non-short-circuit & makes both comparisons run, so both can add their
            // differences to modifications. If both match, the state becomes NotChanged even if it
            // came in as Update.
            if (CompareBeams(member, tEntity, plane, depth, planeOffset, depthOffset, modifications) & IsRotationEqual(member, tEntity, rotation, rotationOffset, modifications))
            {
                entityState = EntityState.NotChanged;
            }
            else
            {
                tEntity.Name = member.Name;
                tEntity.Finish = "PAINT";
                tEntity.Profile.ProfileString = member.CrossSection.BIMSectionName;
                tEntity.Material.MaterialString = member.CrossSection.Material.Name;
                if (entityState == EntityState.Create)
                {
                    // Class is set only for new parts: the layer id if there is a layer, otherwise
                    // the cross-section id. For example, no layer and cross-section id 12 give
                    // class "12".
                    tEntity.Class = member.Layer?.Id.ToString() ?? member.CrossSection.Id.ToString();
                }

                // Position is written only when no analysis part overrides the reference line;
                // otherwise a warning naming the member is reported.
                if (analysisPart == null || !analysisPart.IsReferenceLineIsDifferentFor1D(AnalysisModel))
                {
                    tEntity.Position.Rotation = rotation;
                    tEntity.Position.Plane = (Plane)plane;
                    tEntity.Position.Depth = (Position.DepthEnum)depth;
                    tEntity.Position.RotationOffset = rotationOffset;
                    tEntity.Position.PlaneOffset = planeOffset;
                    tEntity.Position.DepthOffset = depthOffset;
                }
                else
                {
                    StatusReporter.ReportWarning(string.Format(
                        Resources.Resources.ReferenceLine_Alignment_Warning,
                        member.Name,
                        member.Id));
                }
            }

            return nodes;
        }

        /// <summary>
        /// Only Member2dGeometry entries become nodes, converted to Tekla length units and reversed
        /// when ShouldReverseNodes says so. This order decides which end becomes the start point.
        /// </summary>
        private List<Node> GetNodes(Member member)
        {
            var nodes = new List<Node>();
            foreach (var nodeGeometry in member.TableOfGeometry)
            {
                if (nodeGeometry is Member2dGeometry node)
                {
                    nodes.Add(new Node(node.Node.Id, node.Node.Name, node.Node.X.ToTeklaLength(), node.Node.Y.ToTeklaLength(), node.Node.Z.ToTeklaLength()));
                }
            }
            if (member.ShouldReverseNodes())
            {
                nodes.Reverse();
            }

            return nodes;
        }

        /// <summary>
        /// Uses the same ToTeklaLength as GetNodes, so IsNodesAreEqual compares values in the same
        /// units.
        /// </summary>
        private List<Point> ConvertNodeDetailsToPoints(IEnumerable<NodeDetail> nodeDetails)
        {
            return nodeDetails.Select(nodeDetail =>
                new Point(nodeDetail.X.ToTeklaLength(),
                    nodeDetail.Y.ToTeklaLength(),
                    nodeDetail.Z.ToTeklaLength())).ToList();
        }
    }
}
