/*
 * Imports 2D structural members and their openings from the Project into a Tekla model. Walls
 * whose nodes lie on exactly two heights with parallel edges become panel beams. Other walls and
 * generic members become contour plates. Each part is inserted, modified or left alone, depending
 * on whether a synchronized part exists and differs. Openings are then cut into the parts recorded
 * in _parts, using a temporary contour plate as the operative part of a BooleanPart. Existing
 * model objects matched during the build are taken out of the per-run collections, so the later
 * delete passes only act on synchronized objects that no project item claimed; Build must follow
 * Start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Catalogs;
using Tekla.Structures;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Structural.DataExchange.Enums;
using Point = Tekla.Structures.Geometry3d.Point;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekSlabsBuilder : TeklaBuilderBase
    {
        /// <summary>
        /// Parts inserted, modified or found unchanged in this run, keyed by Member2d name.
        /// BuildOpenings looks up each opening's parent here, so openings of members that were
        /// skipped or failed are not cut.
        /// </summary>
        private readonly Dictionary<string, Part> _parts = new Dictionary<string, Part>();
        /// <summary>
        /// The wall, plate and boolean part collections are recreated at the start of each
        /// BuildSlabs. CreateOrGet* removes every matched object, and whatever remains is what
        /// DeleteSlabs and DeleteOpenings consider.
        /// </summary>
        private TekObjectCollection<Beam> _wallsCollection;
        private TekObjectCollection<ContourPlate> _platesCollection;
        private TekObjectCollection<BooleanPart> _booleanPartCollection;
        /// <summary>
        /// Analysis parts of AnalysisModelName, looked up by part ID to decide whether a part's
        /// geometry may be rewritten.
        /// </summary>
        private TekAnalysisPartCollection _analysisPartCollection;

        public TekSlabsBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        public override void Start()
        {
            // Clearing the name map keeps parts from a previous run from being used as opening
            // parents or colliding on Add.
            _parts.Clear();
            CreateModel();
        }

        public override long GetWorkUnits()
        {
            // One unit per 2D member and per opening, matching the single NotifyProgress step each
            // loop takes; 12 members and 5 openings give 17.
            return Project.Members2d.Count + Project.Member2dOpenings.Count;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            // BuildSlabs advances currentlyProcessed by reference so the openings continue the
            // count. The deletes must come after both builds, because the builds remove matched
            // objects from the collections and DeleteSlabs reads collections that BuildSlabs
            // creates.
            BuildSlabs(ref currentlyProcessed, totalUnits);
            BuildOpenings(currentlyProcessed, totalUnits);
            DeleteSlabs();
            DeleteOpenings();
        }

        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }

        /// <summary>
        /// Deletes synchronized walls and plates that no project member matched in BuildSlabs. This
        /// only happens when DeleteMembers is set and the element kind is not ignored.
        /// </summary>
        private void DeleteSlabs()
        {
            if (!ExchangeSettings.DeleteMembers)
            {
                return;
            }

            // A progress value of -1 is sent with the deletion status instead of a position in the
            // work count.
            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Deleting_Tekla_Members));

            var materials = TeklaCore.GetMaterials();

            if (!ExchangeSettings.IgnoreWalls)
            {
                // Only PANEL beams with a positive model ID and a name known to Synchronization
                // qualify, so model objects that were never exchanged are left alone.
                foreach (var wall in _wallsCollection.Get().Where(x => x.Type == Beam.BeamTypeEnum.PANEL && x.Identifier.ID > 0 && !string.IsNullOrEmpty(Synchronization.GetName(x.Identifier.GUID))))
                {
                    DeletePart(wall, Resources.Resources.Wall);
                }
            }

            if (!ExchangeSettings.IgnoreSlabs)
            {
                foreach (var plate in _platesCollection.Get().Where(x => x.Identifier.ID > 0 && !string.IsNullOrEmpty(Synchronization.GetName(x.Identifier.GUID))))
                {
                    // The material lookup only chooses the label reported for the deleted plate: a
                    // known concrete material is reported as a concrete slab, and anything else or
                    // an unknown material as a contour plate.
                    var curMaterial = plate.Material.MaterialString != null && materials.ContainsKey(plate.Material.MaterialString) ? materials[plate.Material.MaterialString] : null;
                    DeletePart(plate, curMaterial != null && curMaterial.Type.IsConcrete() ? Resources.Resources.ConcreteSlab : Resources.Resources.ContourPlate);
                }
            }
        }

        /// <summary>
        /// Deletes leftover boolean parts whose GUID Synchronization knows as a 2D opening. Parts
        /// recreated in BuildOpenings were removed from the collection there and are not touched.
        /// </summary>
        private void DeleteOpenings()
        {
            if (!ExchangeSettings.DeleteMembers)
            {
                return;
            }

            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Deleting_Tekla_Members));

            foreach (var boolPart in _booleanPartCollection.Get().Where(x => x.Identifier.ID > 0 && !string.IsNullOrEmpty(Synchronization.GetOpening2DName(x.Identifier.GUID))))
            {
                DeletePart(boolPart, Resources.Resources.Opening);
            }
        }

        /// <summary>
        /// Creates the per-run collections and builds one part per Member2d. currentlyProcessed is
        /// incremented for every project object, including ones that are skipped or are not
        /// Member2d, so progress matches GetWorkUnits.
        /// </summary>
        private void BuildSlabs(ref long currentlyProcessed, long totalUnits)
        {
            _wallsCollection = new TekObjectCollection<Beam>(StatusReporter);
            _platesCollection = new TekObjectCollection<ContourPlate>(StatusReporter);
            _analysisPartCollection = new TekAnalysisPartCollection(StatusReporter, AnalysisModelName);
            _booleanPartCollection = new TekObjectCollection<BooleanPart>(StatusReporter);

            foreach (var obj in Project.Members2d)
            {
                NotifyProgress(currentlyProcessed++, totalUnits, Resources.Resources.Status_Creating_Tekla_2D_Members);

                var member = obj as Member2d;
                if (member != null)
                {
                    try
                    {
                        // Any edge other than esRazorNode or esStraight rejects the member before
                        // any model lookup. Its existing part therefore stays in the collections
                        // and may be deleted later.
                        if (Enumerable.Range(0, member.TableOfGeometry.Count).Any(x => member.TableOfGeometry.Get(x).Edge != Member2dEdgeType.esRazorNode && member.TableOfGeometry.Get(x).Edge != Member2dEdgeType.esStraight))
                        {
                            StatusReporter.ReportWarning(string.Format(Resources.Resources.Curved_Members_Are_Not_Supported, member.Name));
                            NotificationService.Notify(new ImportNotificationArgs(member.Type.OwnName(), false));
                            continue;
                        }
                        // GetPart fills modifications with the differences found by the compare
                        // step; the joined string is only used in the update status message.
                        var modifications = new List<string>();
                        EntityState entityState;
                        var part = GetPart(member, out entityState, modifications);
                        var modificationString = GetStringForModifications(modifications);
                        InsertOfUpdatePart(entityState, part, member, modificationString);
                    }
                    catch (Exception e)
                    {
                        // An exception from one member is reported and the loop moves on to the
                        // next member.
                        StatusReporter.ReportStatus(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the model write chosen by GetPart and reports it. New parts are inserted and
        /// modified parts written with Modify; a part is recorded in _parts only on success or when
        /// unchanged. A null part means the member was of an ignored type or kind, or had fewer
        /// than three geometry nodes. Unchanged parts send a notification with a null result,
        /// neither success nor failure.
        /// </summary>
        private void InsertOfUpdatePart(EntityState entityState, Part part, Member2d member, string modifications)
        {
            var materials = TeklaCore.GetMaterials();

            string partName = EntityNameToDisplayNameConverter.GetDisplayNameForEntity(member.Type.OwnName());
            // For generic members the display name comes from the part's material: a material
            // found among the Tekla materials and of concrete type gives ConcreteSlab, otherwise
            // ContourPlate.
            if (member.Type == Member2dType.GENERIC && part != null)
            {
                var curMaterial = part.Material.MaterialString != null && materials.ContainsKey(part.Material.MaterialString) ? materials[part.Material.MaterialString] : null;
                partName = curMaterial != null && curMaterial.Type.IsConcrete() ? Resources.Resources.ConcreteSlab : Resources.Resources.ContourPlate;
            }

            if (part != null && entityState == EntityState.NewEntity)
            {
                var result = part != null && part.Insert();
                if (part != null && !result)
                {
                    StatusReporter.ReportError(string.Format(Resources.Resources.Member_2D_Insert_Failed, partName, member.Name));
                    NotificationService.Notify(new ImportNotificationArgs(partName, false));
                }
                else if (part != null)
                {
                    StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_2D_Inserted, partName, member.Name));
                    NotificationService.Notify(new ImportNotificationArgs(partName, true));
                    // Add throws on a second member with the same name. The exception reaches the
                    // catch in BuildSlabs after the insert has already been made.
                    _parts.Add(member.Name, part);
                }
            }
            else if (part != null && entityState == EntityState.ModifiedEntity)
            {
                var result = part != null && part.Modify();
                if (part != null && !result)
                {
                    StatusReporter.ReportError(string.Format(Resources.Resources.Member_2D_Update_Failed, partName, member.Name));
                    NotificationService.Notify(new ImportNotificationArgs(partName, false));
                }
                else if (part != null)
                {
                    StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_2D_Updated, modifications, partName, member.Name));
                    NotificationService.Notify(new ImportNotificationArgs(partName, true));
                    _parts.Add(member.Name, part);
                }
            }
            else if (part == null)
            {
                StatusReporter.ReportStatus(string.Format(Resources.Resources.Member_Ignored_As_There_Is_No_Valid_Data, member.Name));
                NotificationService.Notify(new ImportNotificationArgs(partName, false));
            }
            else if (entityState == EntityState.NotModified)
            {
                NotificationService.Notify(new ImportNotificationArgs(partName, null));
                _parts.Add(member.Name, part);
            }
        }

        /// <summary>
        /// Chooses the part kind. Walls become panel beams when GetRectangle succeeds and contour
        /// plates otherwise, generic members become contour plates, and every other type or ignored
        /// kind returns null with entityState left at NewEntity.
        /// </summary>
        private Part GetPart(Member2d member, out EntityState entityState, List<string> modifications)
        {
            Part modelObject = null;
            entityState = EntityState.NewEntity;

            if (member.Type == Member2dType.WALL && !ExchangeSettings.IgnoreWalls)
            {
                Node startNode, endNode;
                double height;

                var isRectangle = GetRectangle(member.TableOfGeometry, out startNode, out endNode, out height);
                if (!isRectangle)
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.Could_Not_Define_Wall, member.Name));
                }

                modelObject = isRectangle ? GetWall(member, startNode, endNode, height, out entityState, modifications) : GetCountourPlate(member, out entityState, modifications);
            }
            else if (member.Type == Member2dType.GENERIC && !ExchangeSettings.IgnoreSlabs)
            {
                modelObject = GetCountourPlate(member, out entityState, modifications);
            }

            return modelObject;
        }

        /// <summary>
        /// Builds a wall as a PANEL beam running from startNode to endNode along the lower edge,
        /// with a height*thickness profile. When CompareWalls finds no difference, nothing is
        /// changed and the state becomes NotModified. Otherwise name, finish, material and profile
        /// are always rewritten. Position and end points are rewritten only when no analysis part
        /// exists or its reference line is not reported as different; in the latter case a warning
        /// is raised and the old geometry is kept.
        /// </summary>
        private Part GetWall(Member2d member, Node startNode, Node endNode, double height, out EntityState entityState, List<string> modifications)
        {
            var guid = Synchronization.GetMember2DGuid(member.Name);
            var wall = CreateOrGetWall(member, guid, out entityState);
            var analysisPart = _analysisPartCollection.Get(wall.Identifier.ID);

            var startPoint = new Point(startNode.X.ToTeklaLength(), startNode.Y.ToTeklaLength(), startNode.Z.ToTeklaLength());
            var endPoint = new Point(endNode.X.ToTeklaLength(), endNode.Y.ToTeklaLength(), endNode.Z.ToTeklaLength());

            var plane = MemberSystemLineAlignmentConverter.GetPlaneEnum(member.MemberSystemAlignment);

            // Invariant culture keeps the decimal point fixed; a converted height of 3000 and
            // thickness of 200 give the profile "3000*200".
            var profile = string.Format(CultureInfo.InvariantCulture, "{0}*{1}", height.ToTeklaLength(), member.Thickness.ToTeklaLength());

            var planeOffset = MemberSystemLineAlignmentConverter.GetMember2DPlaneEccentricity(plane, member);

            if (CompareWalls(member, wall, profile, plane, planeOffset, startPoint, endPoint, modifications))
            {
                entityState = EntityState.NotModified;
            }
            else
            {
                wall.Name = member.Name;
                wall.Finish = "PAINT";
                wall.Material.MaterialString = member.Material.Name;

                wall.Profile.ProfileString = profile;
                if (analysisPart == null || !analysisPart.IsReferenceLineIsDifferentFor2D(AnalysisModel))
                {
                    wall.Position.Rotation = Position.RotationEnum.TOP;
                    wall.Position.RotationOffset = 0;
                    wall.Position.Plane = plane;
                    wall.Position.Depth = Position.DepthEnum.FRONT;
                    wall.Position.PlaneOffset = planeOffset;

                    wall.StartPoint = startPoint;
                    wall.EndPoint = endPoint;
                }
                else
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.ReferenceLine_Alignment_Warning, member.Name, member.Id));
                }
            }

            return wall;
        }

        /// <summary>
        /// Builds a contour plate through the member's geometry nodes. Fewer than three nodes
        /// returns null, after CreateOrGetPlate has already removed any matched plate from
        /// _platesCollection, so the delete pass skips that plate. As with walls, a matching
        /// CompareSlabs result leaves the plate untouched. Otherwise the properties are rewritten,
        /// and the contour is rebuilt unless the analysis reference line differs.
        /// </summary>
        private ContourPlate GetCountourPlate(Member2d member, out EntityState entityState, List<string> modifications)
        {
            var guid = Synchronization.GetMember2DGuid(member.Name);
            var plate = CreateOrGetPlate(member, guid, out entityState);
            var analysisPart = _analysisPartCollection.Get(plate.Identifier.ID);

            // ValidateSlab only warns; the import continues for any analysis model.
            ValidateSlab(member);

            var points = new List<Point>();
            foreach (var item in member.TableOfGeometry)
            {
                var geometry = item as Member2dGeometry;
                if (geometry != null)
                {
                    var node = geometry.Node;
                    points.Add(new Point(node.X.ToTeklaLength(), node.Y.ToTeklaLength(), node.Z.ToTeklaLength()));
                }
            }

            if (points.Count < 3)
            {
                return null;
            }

            // Steel gets a PLT prefix and other materials the bare thickness: a steel plate 20
            // thick gives "PLT20", a concrete one 250 thick gives "250".
            var profile = (member.Material.Type.GetMaterialType() == MaterialType.Steel ? "PLT" : "") + member.Thickness.ToTeklaLength().ToString(CultureInfo.InvariantCulture);
            var depth = MemberSystemLineAlignmentConverter.GetDepthEnum(member.MemberSystemAlignment);
            var depthOffset = MemberSystemLineAlignmentConverter.GetMember2DDepthEccentricity(depth, member);

            if (CompareSlabs(member, plate, profile, depth, depthOffset, points, modifications))
            {
                entityState = EntityState.NotModified;
            }
            else
            {
                plate.Name = member.Name;
                plate.Material.MaterialString = member.Material.Name;
                plate.Finish = "Paint";
                plate.Profile.ProfileString = profile;
                if (analysisPart == null || !analysisPart.IsReferenceLineIsDifferentFor2D(AnalysisModel))
                {
                    plate.Position.Depth = depth;
                    plate.Position.DepthOffset = depthOffset;

                    // A point whose edge is not esRazorNode opens a run. The following points get
                    // a CHAMFER_ARC_POINT chamfer up to and including the next esRazorNode point,
                    // which closes the run. Edges R, X, X, R, R (X being any non-razor edge) give
                    // chamfers none, none, arc, arc, none.
                    var edgeStartedChamfer = false;

                    // The contour is replaced, not extended, so points from an existing plate do
                    // not survive.
                    plate.Contour = new Contour();
                    foreach (var item in member.TableOfGeometry)
                    {
                        var geometry = item as Member2dGeometry;
                        if (geometry != null)
                        {
                            var point = new Point(geometry.Node.X.ToTeklaLength(), geometry.Node.Y.ToTeklaLength(), geometry.Node.Z.ToTeklaLength());
                            if (edgeStartedChamfer)
                            {
                                plate.Contour.ContourPoints.Add(new ContourPoint(point, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)));

                                if (geometry.Edge == Member2dEdgeType.esRazorNode)
                                {
                                    edgeStartedChamfer = false;
                                }
                            }
                            else
                            {
                                plate.Contour.ContourPoints.Add(new ContourPoint(point, null));

                                if (geometry.Edge != Member2dEdgeType.esRazorNode)
                                {
                                    edgeStartedChamfer = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.ReferenceLine_Alignment_Warning, member.Name, member.Id));
                }
            }

            return plate;
        }

        /// <summary>
        /// Returns the plate synchronized under guid with state ModifiedEntity, removing it from
        /// _platesCollection so DeleteSlabs will not delete it. When none is found, or the
        /// collection has not been created, it returns a new plate with state NewEntity.
        /// </summary>
        private ContourPlate CreateOrGetPlate(ProjectObjectBase member, string guid, out EntityState entityState)
        {
            var plate = _platesCollection?.Get(guid);

            entityState = EntityState.ModifiedEntity;
            if (plate == null)
            {
                plate = new ContourPlate();
                entityState = EntityState.NewEntity;
            }
            else
            {
                _platesCollection?.Remove(plate);
            }

            return plate;
        }

        /// <summary>
        /// Same lookup as CreateOrGetPlate, for boolean parts. A guid that Synchronization holds
        /// but the model no longer has produces a warning before a new part is made.
        /// </summary>
        private BooleanPart CreateOrGetBooleanPart(string guid, string openingName, out EntityState entityState)
        {
            var part = _booleanPartCollection?.Get(guid);
            entityState = EntityState.ModifiedEntity;
            if (part == null)
            {
                if (!string.IsNullOrEmpty(guid))
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.Opening_BooleanPart_Warning, openingName));
                }

                part = new BooleanPart();
                entityState = EntityState.NewEntity;
            }
            else
            {
                _booleanPartCollection?.Remove(part);
            }

            return part;
        }

        /// <summary>
        /// Same lookup for wall panels; new walls are created with type PANEL, the type DeleteSlabs
        /// filters on.
        /// </summary>
        private Beam CreateOrGetWall(ProjectObjectBase member, string guid, out EntityState entityState)
        {
            var wall = _wallsCollection?.Get(guid);

            entityState = EntityState.ModifiedEntity;
            if (wall == null)
            {
                wall = new Beam(Beam.BeamTypeEnum.PANEL);
                entityState = EntityState.NewEntity;
            }
            else
            {
                _wallsCollection?.Remove(wall);
            }

            return wall;
        }

        /// <summary>
        /// Cuts each opening into its parent part; currentlyProcessed arrives by value after the
        /// member loop and is only used for progress. An existing boolean part for the opening is
        /// always deleted and its synchronization entry removed, so openings are rebuilt rather
        /// than modified. A temporary contour plate shaped like the opening is inserted, used as
        /// the operative part of a new BooleanPart whose father is the parent, and deleted
        /// afterwards. On success the new boolean part's GUID is recorded with
        /// Synchronization.AddDetail.
        /// </summary>
        private void BuildOpenings(long currentlyProcessed, long totalUnits)
        {
            if (ExchangeSettings.IgnoreOpenings)
            {
                // With openings ignored, progress jumps past all of them in one step so the total
                // still reaches GetWorkUnits.
                NotifyProgress(currentlyProcessed + Project.Member2dOpenings.Count, totalUnits, Resources.Resources.Status_Creating_Tekla_2D_Member_Openings);
                return;
            }

            foreach (var obj in Project.Member2dOpenings)
            {
                NotifyProgress(currentlyProcessed++, totalUnits, Resources.Resources.Status_Creating_Tekla_2D_Member_Openings);
                
                var opening = obj as Member2dGeometries;
                // Openings without a parent member, or whose parent is not in _parts because it
                // was ignored, rejected or failed this run, are skipped.
                if (opening?.Member2d == null || !_parts.ContainsKey(opening.Member2d.Name))
                {
                    continue;
                }
                // Unlike members, circle and arc edges are accepted here; LoadOpeningContourPoint
                // handles them according to the first node's edge type.
                if (Enumerable.Range(0, opening.Count).Any(x => opening.Get(x).Edge != Member2dEdgeType.esRazorNode &&
                                                                opening.Get(x).Edge != Member2dEdgeType.esStraight &&
                                                                opening.Get(x).Edge != Member2dEdgeType.esCircle &&
                                                                opening.Get(x).Edge != Member2dEdgeType.esArc))
                {
                    StatusReporter.ReportWarning(string.Format(Resources.Resources.Curved_Openings_Are_Not_Supported, opening.Name));
                    NotificationService.Notify(new ImportNotificationArgs(typeof(ProjectCollectionBase<Member2dGeometries>).Name, false));
                    continue;
                }

                try
                {
                    var guid = Synchronization.GetOpening2DGuid(opening.Name);
                    EntityState entityState;
                    var boolPart = CreateOrGetBooleanPart(guid, opening.Name, out entityState);

                    if (entityState == EntityState.ModifiedEntity)
                    {
                        // CreateOrGetBooleanPart has already removed this part from the
                        // collection, so only this delete removes it and the delete pass never
                        // sees it.
                        boolPart.Delete();
                        Synchronization.RemoveOpening2D(guid);
                    }

                    var parentPart = _parts[opening.Member2d.Name];
                    var dummyPart = GetDummyPart(opening, parentPart);
                    LoadOpeningContourPoint(parentPart, dummyPart, opening);

                    if (dummyPart.Insert())
                    {
                        var booleanPart = new BooleanPart { Father = parentPart };
                        booleanPart.SetOperativePart(dummyPart);

                        if (booleanPart.Insert())
                        {
                            // Only new openings get an inserted message; replaced ones are
                            // recorded in Synchronization without one.
                            if (entityState == EntityState.NewEntity)
                            {
                                StatusReporter.ReportStatus(string.Format(Resources.Resources.Opening_Inserted, opening.Name, opening.Member2d.Name));
                                NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Opening, true));
                            }

                            Synchronization.AddDetail(opening, booleanPart.Identifier.GUID.ToString());
                        }
                        else
                        {
                            StatusReporter.ReportStatus(string.Format(Resources.Resources.Opening_Creation_Failed, opening.Name, opening.Member2d.Name));
                            NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Opening, false));
                        }

                        // The temporary plate is deleted whether or not the boolean part was
                        // inserted.
                        dummyPart.Delete();
                    }
                }
                catch (Exception e)
                {
                    StatusReporter.ReportStatus(e.Message);
                }
            }
        }

        /// <summary>
        /// Fills the temporary plate's contour, choosing the method by the edge type of the first
        /// geometry node. For a circle, nodes 0, 1 and 2 are projected onto the parent part and
        /// turned into its local coordinates. Geometrics.FindCircle derives a center and radius
        /// from them, and the points from GetPointsOnCircle are mapped back to model coordinates.
        /// For an arc, the points come from GetPointsOnCircle around local node 1, with its
        /// distance to node 0 as the radius. Other openings use each node projected onto the
        /// parent, with the same chamfer runs as slab contours.
        /// </summary>
        private void LoadOpeningContourPoint(Part parentPart, ContourPlate dummyPart, Member2dGeometries opening)
        {
            var edgeStartedChamfer = false;

            var geometry = opening.Get(0);
            // With no first node the contour stays empty.
            if (geometry == null)
            {
                return;
            }

            new GeometricPlane(parentPart.GetCoordinateSystem());

            // The circle case reads nodes 1 and 2, so a circle opening needs at least three nodes;
            // the arc case needs at least two.
            if (geometry.Edge == Member2dEdgeType.esCircle)
            {
                var centerPoint = Geometrics.GetUvPoint(parentPart, Geometrics.GetProjectedPoint(parentPart, opening.Get(1).Node.ConvertToTeklaPoint()));
                var point1 = Geometrics.GetUvPoint(parentPart, Geometrics.GetProjectedPoint(parentPart, geometry.Node.ConvertToTeklaPoint()));
                var point2 = Geometrics.GetUvPoint(parentPart, Geometrics.GetProjectedPoint(parentPart, opening.Get(2).Node.ConvertToTeklaPoint()));
                Point relCircleCenter;
                float circleRadius;
                Geometrics.FindCircle(centerPoint, point1, point2, out relCircleCenter, out circleRadius);
                var circlePoints = Geometrics.GetPointsOnCircle(new Point(relCircleCenter.X, relCircleCenter.Y, relCircleCenter.Z), circleRadius);
                foreach (var point in circlePoints.Select(x => Geometrics.GetActualPoint(parentPart, x)))
                {
                    dummyPart.Contour.ContourPoints.Add(new ContourPoint(point, null));
                }
            }
            else if (geometry.Edge == Member2dEdgeType.esArc)
            {
                var centerPoint = Geometrics.GetUvPoint(parentPart, Geometrics.GetProjectedPoint(parentPart, opening.Get(1).Node.ConvertToTeklaPoint()));
                var point1 = Geometrics.GetUvPoint(parentPart, Geometrics.GetProjectedPoint(parentPart, geometry.Node.ConvertToTeklaPoint()));
                var circlePoints = Geometrics.GetPointsOnCircle(new Point(centerPoint.X, centerPoint.Y, centerPoint.Z), PositionConverters.FindDistance(centerPoint, point1));
                foreach (var point in circlePoints.Select(x => Geometrics.GetActualPoint(parentPart, x)))
                {
                    dummyPart.Contour.ContourPoints.Add(new ContourPoint(point, null));
                }
            }
            else
            {
                for (var j = 0; j < opening.Count; j++)
                {
                    var geom = opening.Get(j);
                    if (geom != null)
                    {
                        var point = Geometrics.GetProjectedPoint(parentPart, geom.Node.ConvertToTeklaPoint());
                        if (edgeStartedChamfer)
                        {
                            dummyPart.Contour.ContourPoints.Add(new ContourPoint(point, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)));

                            if (geom.Edge == Member2dEdgeType.esRazorNode)
                            {
                                edgeStartedChamfer = false;
                            }
                        }
                        else
                        {
                            dummyPart.Contour.ContourPoints.Add(new ContourPoint(point, null));

                            if (geom.Edge != Member2dEdgeType.esRazorNode)
                            {
                                edgeStartedChamfer = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the unsaved temporary cutting plate. It takes the parent member's material and
        /// the same thickness profile rule as GetCountourPlate, the class "BlOpCl", the member name
        /// plus "DPart" as its name, and a middle depth with no offset.
        /// </summary>
        private ContourPlate GetDummyPart(Member2dGeometries opening, Part part)
        {
            return new ContourPlate
            {
                Name = opening.Member2d.Name + "DPart",
                Material = { MaterialString = opening.Member2d.Material.Name },
                Finish = "Paint",
                Profile = { ProfileString = (opening.Member2d.Material.Type.GetMaterialType() == MaterialType.Steel ? "PLT" : "") + opening.Member2d.Thickness.ToTeklaLength().ToString(CultureInfo.InvariantCulture) },
                Class = "BlOpCl",
                Position =
                {
                    Depth = Position.DepthEnum.MIDDLE,
                    DepthOffset = 0
                }
            };
        }

        /// <summary>
        /// Treats the member as a wall rectangle when its nodes sit at exactly two distinct Z
        /// values. The line through the first and last node of the lower level must also be
        /// parallel to the one through the first and last node of the upper level. The lower line
        /// gives the start and end, and the height is the shorter distance from the start node to
        /// the two upper nodes. Nodes (0,0,0), (5,0,0), (5,0,3), (0,0,3) give levels 0 and 3, start
        /// (0,0,0), end (5,0,0), and height min(√34, 3) = 3.
        /// </summary>
        private bool GetRectangle(Member2dGeometries memberTableOfGeometry, out Node startNode, out Node endNode, out double height)
        {
            var pointNbr = memberTableOfGeometry.Count;
            var nodes = Enumerable.Range(0, pointNbr).Select(t => memberTableOfGeometry.Get(t).Node).ToList();

            endNode = null;
            startNode = null;
            height = 0;

            // Z values are grouped by exact equality, so a sloped or slightly uneven edge gives
            // more than two groups and the wall is built as a contour plate instead.
            var grouping = nodes.GroupBy(x => x.Z).OrderBy(x=>x.Key);
            if (grouping.Count() != 2)
            {
                return false;
            }

            var firstPointSetNode = grouping.First().First();
            var firstPointSetSecondPoint = grouping.First().Last();
            var secondPointSetFirstPoint = grouping.Last().First();
            var secondPointSetSecondPoint = grouping.Last().Last();

            var first = new Line(new Point(firstPointSetNode.X, firstPointSetNode.Y, firstPointSetNode.Z), new Point(firstPointSetSecondPoint.X, firstPointSetSecondPoint.Y, firstPointSetSecondPoint.Z));

            var second = new Line(new Point(secondPointSetFirstPoint.X, secondPointSetFirstPoint.Y, secondPointSetFirstPoint.Z), new Point(secondPointSetSecondPoint.X, secondPointSetSecondPoint.Y, secondPointSetSecondPoint.Z));

            var result = Parallel.LineToLine(first, second);
            if (!result)
            {
                return false;
            }

            startNode = firstPointSetNode;
            endNode = firstPointSetSecondPoint;

            height = Math.Min(startNode.FindDistance(secondPointSetFirstPoint), startNode.FindDistance(secondPointSetSecondPoint));

            return true;
        }

        /// <summary>
        /// Warns, without stopping the import, when the member's analysis model is not
        /// PLATE_WALL_ANALYSYS.
        /// </summary>
        private void ValidateSlab(Member2d member)
        {
            if (member.AnalysisModel != PlateAnalysisModel.PLATE_WALL_ANALYSYS)
            {
                StatusReporter.ReportWarning(string.Format(Resources.Resources.Non_Standard_Slab_Import, member.Name, member.AnalysisModel.OwnName()));
            }
        }
    }
}
