/*
 * Turns the reinforcement records of an exchange project into Tekla rebar objects (meshes, single
 * rebars and rebar groups) hosted on plates and beams already in the model. Start fills the plate
 * and beam lookup collections and must run before Build. Build gathers the existing rebar objects
 * by GUID, deletes the ones the synchronization lists as old, then creates 2D meshes, free bars
 * and zonal (per-member) reinforcement in that order. Each object that is inserted is reported
 * through StatusReporter and NotificationService and registered with Synchronization under its new
 * GUID, and Commit pushes the accumulated changes to the model.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using ContourPlate = Tekla.Structures.Model.ContourPlate;
using Beam = Tekla.Structures.Model.Beam;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Tekla.Structures.Geometry3d;
using Vector = Tekla.Structures.Geometry3d.Vector;
using System.Text;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Core.Utilities;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;
    using Structural.DataExchange;
    using global::Tekla.Structures.Model;
    using global::Tekla.Structures.Model.UI;
    using Enums = Ralnelix.Structural.ModelData.Enums;

    /// <summary>
    /// Builder stage for reinforcement. Build reads _platesCollection and _beamsCollection, which
    /// only Start assigns, so Start has to be called first.
    /// </summary>
    public class TekReinforcementsBuilder : TeklaBuilderBase
    {
        /// <summary>
        /// Host lookup for 2D meshes and free bars. Hosts are matched by part name, and plates are
        /// searched before beams.
        /// </summary>
        private TekObjectCollection<ContourPlate> _platesCollection;
        /// <summary>
        /// Beams matched by name to zonal reinforcement allocations, and used as the fallback host
        /// for meshes and free bars.
        /// </summary>
        private TekObjectCollection<Beam> _beamsCollection;
        /// <summary>
        /// Existing rebar objects keyed by GUID string, rebuilt at the start of each Build and read
        /// only by DeleteReinforcements. ToDictionary throws ArgumentException if two entries share
        /// a GUID.
        /// </summary>
        private Dictionary<string, Reinforcement> _rebarHostsDictionary;
        /// <summary>
        /// Zone-type labels that mark a zonal record as stirrups. Each entry goes through an
        /// ASCII-encode then UTF-8-decode round trip, and so does the input in IsStirrup. ASCII
        /// encoding turns every non-ASCII character into '?', so the match is made on those
        /// replaced forms and not on the raw text.
        /// </summary>
        private readonly List<string> _stirrupStrings = new List<string>() { Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("stirrups")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("armatures d'effort tranchant")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("Bügel")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("trmínky")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("třmínky")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("Beugels")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("strmene")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("estribos")) };
        /// <summary>
        /// Zone-type labels that mark a zonal record as longitudinal bars. They get the same
        /// ASCII/UTF-8 round trip as the input in IsLongitudinal, so non-ASCII letters become '?'
        /// on both sides before they are compared.
        /// </summary>
        private readonly List<string> _longitudinalStrings = new List<string>() { Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("longitudinal reinforcement")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("armatures longitudinales")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("Längsbewehrung")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("podélná výztuž")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("Langswapening")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("pozdlžna výstuž")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("pozdĺžna výstuž")), Encoding.UTF8.GetString(Encoding.ASCII.GetBytes("armadura longitudinal")) };

        public TekReinforcementsBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization) : base(componentProvider, project, synchronization)
        {
        }

        /// <summary>
        /// Gives one unit per 2D reinforcement, one per free bar and one per zonal record. Zonal
        /// progress is reported once per member group rather than once per record.
        /// </summary>
        public override long GetWorkUnits()
        {
            return Project.Reinforcements2D.Count + Project.FreeReinforcementBars.Count + Project.ReinforcmentLayerZoneDatas.Count;
        }

        public override void Start()
        {
            this._platesCollection = new TekObjectCollection<ContourPlate>(this.StatusReporter);
            this._beamsCollection = new TekObjectCollection<Beam>(this.StatusReporter);
            this.CreateModel();
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            // When reinforcements are ignored, progress jumps by the full work count in one call.
            // Nothing is deleted or created.
            if (this.ExchangeSettings.IgnoreReinforcements)
            {
                this.NotifyProgress(currentlyProcessed += GetWorkUnits(), totalUnits, Resources.Status_Creating_Tekla_Reinforcmeents);
                return;
            }
            Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.Clear();
            // Flattens the model-object entries whose Name matches the RebarMesh, RebarGroup or
            // SingleRebar type name into a GUID-to-object map. Later steps use it to find old
            // rebars to delete.
            this._rebarHostsDictionary = this.ModelObjects
                                            .Where(x => x.Name.Equals(typeof(RebarMesh).Name) ||
                                            x.Name.Equals(typeof(RebarGroup).Name) || x.Name.Equals(typeof(SingleRebar).Name))
                                            .SelectMany(y => y.ModelObjects.Select(t => t.TeklaItem as Reinforcement))
                                            .ToDictionary(t => t.Identifier.GUID.ToString(), t => t);



            // Collects GUIDs of every old reinforcement detail, 2D detail and free-bar detail the
            // synchronization holds from the previous exchange.
            string[] oldReinforcementIds = this.Synchronization.GetOldObjects<ReinforcementDetail>()
                                           .Select(x => x.Guid)
                                           .Concat(this.Synchronization.GetOldObjects<Reinforcement2DDetail>()
                                           .Select(x => x.Guid))
                                           .Concat(this.Synchronization.GetOldObjects<FreeBarDetail>()
                                           .Select(x => x.Guid)).ToArray();


            // Old rebars are deleted only if there are old GUIDs, there are existing rebar
            // objects, and the project brings at least one new reinforcement of any kind. A
            // project with no reinforcement at all leaves the old rebars in place.
            if (oldReinforcementIds.Length != 0 && this._rebarHostsDictionary.Count > 0 && (this.Project.Reinforcements2D.Any() || this.Project.ReinforcmentLayerZoneDatas.Any() || this.Project.FreeReinforcementBars.Any()))
            {
                this.StatusReporter.ReportWarning(Resources.DeletingReinforcements);
                this.DeleteReinforcements(oldReinforcementIds);
            }

            // Meshes and free bars take the progress counter by ref so each step continues the
            // count. The zonal step runs last and receives a copy.
            this.BuildRebarMeshes(ref currentlyProcessed, totalUnits);
            this.BuildFreeBars(ref currentlyProcessed, totalUnits);
            this.BuildZonalReinforcements(currentlyProcessed, totalUnits);
        }

        public override void Commit()
        {
            // Nothing reaches the model until this commit. Every Insert, Modify and Delete made
            // during Build stays pending until then.
            this.TeklaModel.CommitChanges();
        }

        /// <summary>
        /// Case-insensitive (invariant culture) membership test against _stirrupStrings, after the
        /// same ASCII/UTF-8 round trip the list entries went through.
        /// </summary>
        private bool IsStirrup(string typeOfZone)
        {
            return this._stirrupStrings.Contains(Encoding.UTF8.GetString(Encoding.ASCII.GetBytes(typeOfZone)), StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Same test as IsStirrup, against _longitudinalStrings. A zone type that matches neither
        /// list creates nothing in BuildZonalReinforcements.
        /// </summary>
        private bool IsLongitudinal(string typeOfZone)
        {
            return this._longitudinalStrings.Contains(Encoding.UTF8.GetString(Encoding.ASCII.GetBytes(typeOfZone)), StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns how many spacings the bars of a zone span. N bars normally cover N-1 gaps, but a
        /// single zone with partitions counts N. Example: 5 bars at 150 give 600 normally and 750
        /// in the partitioned case.
        /// </summary>
        private double GetCountableRebars(ReinforcmentLayerZoneData reinf, int rebarNumber)
        {
            return IsSingleZoneWithPartions(reinf) ? rebarNumber : rebarNumber - 1;
        }

        /// <summary>
        /// True when at least one part string is non-empty and the number of parts containing "L"
        /// equals the number containing "R". Example: parts {"L","R"} gives 1 == 1, so true. Parts
        /// {"L",""} gives 1 vs 0, so false. All-empty parts give false. The zone count is not
        /// checked here.
        /// </summary>
        private static bool IsAsymetricInSingleZone(ReinforcmentLayerZoneData reinf)
        {
            if (reinf.Parts.Count((x) => !string.IsNullOrEmpty(x)) > 0)
            {
                return reinf.Parts.Count(x => x.Contains("L")) == reinf.Parts.Count(x => x.Contains("R"));
            }
            return false;
        }

        /// <summary>
        /// True only when the highest zone number is 1, some part is non-empty, and the "L" and "R"
        /// counts differ. Example: Zones {1} with parts {"L"} gives true. Zones.Max throws
        /// InvalidOperationException if Zones is empty.
        /// </summary>
        private static bool IsSingleZoneWithPartions(ReinforcmentLayerZoneData reinf)
        {
            if (reinf.Zones.Max() == 1)
            {
                if (reinf.Parts.Any((x) => !string.IsNullOrEmpty(x)))
                {
                    return !(reinf.Parts.Count(x => x.Contains("L")) == reinf.Parts.Count(x => x.Contains("R")));
                }
            }
            return false;
        }

        /// <summary>
        /// Exact negation of IsSingleZoneWithPartions. CreateStirrups combines both, so the start
        /// offset is dropped whenever the record is not a partitioned single zone.
        /// </summary>
        private static bool CanIgnoreStartOffset(ReinforcmentLayerZoneData reinf)
        {
            return !IsSingleZoneWithPartions(reinf);
        }

        /// <summary>
        /// Groups zonal records by member string and reports progress once per group. Within a
        /// group, records are handled in order of their highest position number.
        /// </summary>
        private void BuildZonalReinforcements(long currentlyProcessed, long totalUnits)
        {
            foreach (var reinfGroup in Project.ReinforcmentLayerZoneDatas.Values.Cast<ReinforcmentLayerZoneData>().GroupBy(x => x.MemberString))
            {
                this.NotifyProgress(currentlyProcessed++, totalUnits, Resources.Status_Creating_Tekla_Reinforcmeents);

                foreach (var reinf in reinfGroup.OrderBy(x => x.PositionNumbers.Max()))
                {
                    // The label used in messages treats anything that is not a stirrup as
                    // longitudinal, even a zone type that matches neither list.
                    string typeOfReinforcement = IsStirrup(reinf.TypeOfZone) ? Resources.Stirrup : Resources.LongitudinalReinforcement;
                    // The host beam is the first beam whose name equals the allocation name. A
                    // null allocation leaves beam null, and the validation below then skips the
                    // record.
                    Beam beam = this._beamsCollection.Get().FirstOrDefault(x => reinf.Allocation != null && x.Name.Equals(reinf.Allocation.Name));
                    // The analysis member is matched by name, ignoring case. Its shape,
                    // cross-section and eccentricities drive the bar geometry.
                    Member member = this.Project.Members.Values.FirstOrDefault(x => x.Name.Equals(reinf.MemberString, System.StringComparison.OrdinalIgnoreCase));

                    // Skips, with a warning, records without a host beam or member, and members
                    // whose shape is neither Columns nor Rectangular. After this point beam and
                    // member are non-null.
                    if (!this.IsMemberValidForReinforcement1D(beam, member, typeOfReinforcement, reinf))
                    {
                        continue;
                    }
                    List<Reinforcement> reinforcements = new List<Reinforcement>();
                    if (IsStirrup(reinf.TypeOfZone))
                    {
                        // CreateStirrups may return an empty list when every zone has zero bars or
                        // every zone failed. In both cases the record is reported as ignored.
                        List<RebarGroup> stirrups = this.CreateStirrups(reinf, beam, member);

                        // Success needs a non-empty list where every group inserts. All stops at
                        // the first failed Insert, so later groups are not inserted, and groups
                        // inserted before the failure are not registered.
                        if (stirrups.Any() && stirrups.All(this.InsertRebarGroup))
                        {
                            this.StatusReporter.ReportStatus(string.Format(Resources.Rebar_Inserted, typeOfReinforcement, reinf.Name));
                            this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, true));
                            reinforcements.AddRange(stirrups);
                        }
                        else if (!stirrups.Any())
                        {
                            this.StatusReporter.ReportWarning(string.Format(Resources.Rebar_Ignored, typeOfReinforcement, reinf.Name));
                            this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement));
                        }
                        else
                        {
                            this.StatusReporter.ReportError(string.Format(Resources.Rebar_Insert_Failed, typeOfReinforcement, reinf.Name));
                            this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, false));
                        }
                    }
                    else if (IsLongitudinal(reinf.TypeOfZone))
                    {
                        // One bar per position, or a circular section, becomes separate
                        // SingleRebar objects. Anything else becomes a single RebarGroup built
                        // from parallel polygons.
                        if (reinf.NoOfBars.Max() == 1 || member.CrossSection.ProfileShape == Structural.ModelData.Enums.ProfileShape.Circle)
                        {
                            SingleRebar[] rebarsForLongitudinal = reinf.NoOfBars.Max() == 1 ? CreateSingleRebar(reinf, beam, member) : CreateSingleRebarsForCircularSection(reinf, beam, member);
                            // Null means the cross-section was refused (Otherwise profile or an
                            // "Oval" section) or creation threw. That is reported as ignored,
                            // while an Insert failure is reported as an error.
                            if (rebarsForLongitudinal != null && rebarsForLongitudinal.All(this.InsertSingleRebar))
                            {
                                this.StatusReporter.ReportStatus(string.Format(Resources.Rebar_Inserted, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, true));
                                reinforcements.AddRange(rebarsForLongitudinal);
                            }
                            else if (rebarsForLongitudinal == null)
                            {
                                this.StatusReporter.ReportWarning(string.Format(Resources.Rebar_Ignored, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement));
                            }
                            else
                            {
                                this.StatusReporter.ReportError(string.Format(Resources.Rebar_Insert_Failed, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, false));
                            }
                        }
                        else
                        {
                            // Same null/insert split as the single-rebar branch, applied to the
                            // one RebarGroup built for the zone.
                            RebarGroup rebarForLongitudinal = this.CreateLongitudinalReinforcement(reinf, beam, member);
                            if (rebarForLongitudinal != null && this.InsertRebarGroup(rebarForLongitudinal))
                            {
                                this.StatusReporter.ReportStatus(string.Format(Resources.Rebar_Inserted, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, true));
                                reinforcements.Add(rebarForLongitudinal);
                            }
                            else if (rebarForLongitudinal == null)
                            {
                                this.StatusReporter.ReportWarning(string.Format(Resources.Rebar_Ignored, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement));
                            }
                            else
                            {
                                this.StatusReporter.ReportError(string.Format(Resources.Rebar_Insert_Failed, typeOfReinforcement, reinf.Name));
                                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement, false));
                            }
                        }
                    }
                    // Only inserted objects reach this list. Groups are registered as
                    // reinforcement details and single rebars as free-bar details, each with the
                    // member and the host beam GUID.
                    reinforcements.OfType<RebarGroup>().Select(x => x.Identifier.GUID.ToString()).ToList().ForEach(x => this.Synchronization.AddReinforcementDetail(x, member, beam.Identifier.GUID.ToString()));
                    reinforcements.OfType<SingleRebar>().Select(x => x.Identifier.GUID.ToString()).ToList().ForEach(x => this.Synchronization.AddFreeBarDetail(x, member, beam.Identifier.GUID.ToString()));
                }
            }
        }

        /// <summary>
        /// Central filter for 1D reinforcement. Each rejection reports a warning and sends a
        /// notification without a success flag, the same path used for "ignored" records.
        /// </summary>
        private bool IsMemberValidForReinforcement1D(Beam beam, Member member, string typeOfReinforcement, ProjectObjectBase reinf)
        {
            if (beam == null || member == null)
            {
                this.StatusReporter.ReportWarning(string.Format(Resources.Rebar_Ignored, typeOfReinforcement, reinf.Name));
                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement));
                return false;
            }
            if (member.Shape != Enums.BeamShapeType.Columns && member.Shape != Enums.BeamShapeType.Rectangular)
            {
                this.StatusReporter.ReportWarning(string.Format(Resources.Rebar_Ignored, typeOfReinforcement, reinf.Name));
                this.NotificationService.Notify(new ImportNotificationArgs(typeOfReinforcement));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates one or more SingleRebar per free bar, depending on its repetition count. A bar
        /// counts as inserted only if it produced bars and all of them inserted.
        /// </summary>
        private void BuildFreeBars(ref long currentlyProcessed, long totalUnits)
        {
            foreach (var freeBar in this.Project.FreeReinforcementBars.Values)
            {
                this.NotifyProgress(currentlyProcessed++, totalUnits, Resources.Status_Creating_Tekla_Reinforcmeents);
                var bars = this.CreateFreeBars(freeBar);

                // An empty list (no host found, or a repetition of zero) takes the error branch,
                // just as a failed Insert does.
                if (bars.Any() && bars.All(this.InsertSingleRebar))
                {
                    this.StatusReporter.ReportStatus(string.Format(Resources.Rebar_Inserted, Resources.FreeBar, freeBar.Name));
                    this.NotificationService.Notify(new ImportNotificationArgs(Resources.FreeBar, true));
                    // Free bars are registered with no member and an empty host GUID, unlike zonal
                    // single rebars.
                    bars.Select(x => x.Identifier.GUID.ToString()).ToList().ForEach(x => this.Synchronization.AddFreeBarDetail(x, null, ""));
                }
                else
                {
                    this.StatusReporter.ReportError(string.Format(Resources.Rebar_Insert_Failed, Resources.FreeBar, freeBar.Name));
                    this.NotificationService.Notify(new ImportNotificationArgs(Resources.FreeBar, false));
                }
            }
        }

        /// <summary>
        /// Method-group wrapper so Insert can be used in All, which stops at the first false.
        /// </summary>
        private bool InsertRebarGroup(RebarGroup rebarGroup)
        {
            return rebarGroup.Insert();
        }

        private bool InsertSingleRebar(SingleRebar singleRebar)
        {
            return singleRebar.Insert();
        }

        /// <summary>
        /// Creates one polygon RebarMesh per 2D reinforcement on the plate or beam whose name
        /// matches the reinforcement's member name.
        /// </summary>
        private void BuildRebarMeshes(ref long currentlyProcessed, long totalUnits)
        {
            foreach (Reinforcement2D reinforcement in this.Project.Reinforcements2D.Values)
            {
                this.NotifyProgress(currentlyProcessed++, totalUnits, Resources.Status_Creating_Tekla_Reinforcmeents);

                // Only free-geometry definitions are converted. Other definitions are reported
                // with their own name and skipped.
                if (reinforcement.GeometryDefinition != Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.GeometryDefinition.FreeGeometry)
                {
                    this.StatusReporter.ReportWarning(string.Format(Resources.Reinforcement_Geometry_Type_Not_Supported, reinforcement.Name, reinforcement.GeometryDefinition.OwnName()));
                    this.NotificationService.Notify(new ImportNotificationArgs(Resources.Reinforcement2D));
                    continue;
                }

                // Plates are searched first, so a plate and a beam with the same name resolve to
                // the plate.
                ModelObject fatherObj = this._platesCollection.Get().FirstOrDefault(x => x.Name.Equals(reinforcement.Member.Name)) as ModelObject;

                if (fatherObj == null)
                {
                    fatherObj = this._beamsCollection.Get().FirstOrDefault(x => x.Name.Equals(reinforcement.Member.Name)) as ModelObject;
                }

                if (fatherObj == null)
                {
                    this.StatusReporter.ReportWarning(string.Format(Resources.Reinforcement_Host_Not_Found, reinforcement.Name));
                    this.NotificationService.Notify(new ImportNotificationArgs(Resources.Reinforcement2D));
                }
                else
                {
                    //2d reinforcements
                    RebarMesh rebarMesh = reinforcement.Member != null ? this.CreateRebarMesh(reinforcement, fatherObj) : null;

                    bool insertResult = false;
                    if (rebarMesh != null)
                    {
                        // A mesh without contour points is skipped with a warning only. No error
                        // is reported and no detail is registered.
                        if (rebarMesh.Polygon == null || rebarMesh.Polygon.Points.Count <= 0)
                        {
                            this.StatusReporter.ReportWarning(string.Format(Resources.Reinforcement_Ignored_As_Geometry_Not_Value, reinforcement.Name));
                            this.NotificationService.Notify(new ImportNotificationArgs(Resources.Reinforcement2D));
                            continue;
                        }
                        // Arcs only trigger a warning. The contour is still built from the edge
                        // nodes alone, so curved edges become straight segments.
                        if (this.ContainsArc(reinforcement.TableOfGeometry))
                        {
                            this.StatusReporter.ReportWarning(string.Format(Resources.Reinforcement_Curve_Geometry, reinforcement.Name));
                        }

                        // The offset check needs the inserted mesh, because it reads the geometry
                        // Tekla generated for it.
                        if (rebarMesh.Insert())
                        {
                            insertResult = true;
                            this.ValidateRebarMesh(rebarMesh, fatherObj, reinforcement);
                        }
                    }
                    if (rebarMesh != null & insertResult)
                    {
                        this.StatusReporter.ReportStatus(string.Format(Resources.Rebar_Inserted, Resources.Reinforcement2D, reinforcement.Name));
                        this.NotificationService.Notify(new ImportNotificationArgs(Resources.Reinforcement2D, true));
                        // Registers the mesh GUID together with the analysis member and the host's
                        // GUID.
                        this.Synchronization.AddReinforcement2DDetail(rebarMesh.Identifier.GUID.ToString(), reinforcement.Member, fatherObj.Identifier.GUID.ToString());
                    }
                    else
                    {
                        this.StatusReporter.ReportError(string.Format(Resources.Rebar_Insert_Failed, Resources.Reinforcement2D, reinforcement.Name));
                        this.NotificationService.Notify(new ImportNotificationArgs(Resources.Reinforcement2D, false));
                    }
                }
            }
        }

        /// <summary>
        /// Corrects the side of the host the mesh landed on. It compares the Z of the first point
        /// of the first generated bar with the host's coordinate-system origin Z, negates
        /// FromPlaneOffset when that side disagrees with the requested surface, and then calls
        /// Modify whether or not it flipped anything.
        /// </summary>
        private void ValidateRebarMesh(RebarMesh rebarMesh, ModelObject fatherObj, Reinforcement2D reinforcement)
        {
            // Stays 0 when the mesh has no generated geometry or points, so the comparison then
            // uses Z = 0.
            double zCoordinateOfRebarMesh = 0;
            var rebarGeometry = ((Reinforcement)rebarMesh).GetRebarGeometries(false).Cast<RebarGeometry>().FirstOrDefault();

            if (rebarGeometry != null)
            {
                List<Point> points = rebarGeometry.Shape.Points.ToArray().Cast<Point>().ToList();

                if (points.Any())
                {
                    zCoordinateOfRebarMesh = points.First().Z;
                }
            }
            double fatherObjZ = fatherObj.GetCoordinateSystem().Origin.Z;

            // Top expects the mesh at or below the origin Z, bottom at or above it. Example:
            // surface Top, origin Z 0 and mesh Z 120 give a flipped offset.
            if (reinforcement.ReinforcementSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.ReinforcementSurface.Top)
            {
                if (fatherObjZ < zCoordinateOfRebarMesh)
                {
                    rebarMesh.FromPlaneOffset = -rebarMesh.FromPlaneOffset;
                }
            }
            else
            {
                if (fatherObjZ > zCoordinateOfRebarMesh)
                {
                    rebarMesh.FromPlaneOffset = -rebarMesh.FromPlaneOffset;
                }
            }

            rebarMesh.Modify();
        }

        /// <summary>
        /// Converts the nodes of a 2D geometry table into Tekla points in table order, with each
        /// coordinate passed through ToTeklaLength. Only the first entry's ClosedCurve flag decides
        /// whether the first point is repeated at the end. Example: a closed square A,B,C,D becomes
        /// A,B,C,D,A.
        /// </summary>
        private List<Point> GetContour(Member2dGeometries tableOfGeometry)
        {
            List<Point> convertedListOfPoints = new List<Point>();
            System.Collections.IEnumerator enumerator = tableOfGeometry.GetEnumerator();
            Member2dGeometry fistMemberGeometry = null;
            while (enumerator.MoveNext())
            {
                if (enumerator.Current is Member2dGeometry memberGeometry)
                {
                    if (fistMemberGeometry == null)
                    {
                        fistMemberGeometry = memberGeometry;
                    }

                    Node node = memberGeometry.Node;
                    Point transformedPoint = new Point(node.X.ToTeklaLength(), node.Y.ToTeklaLength(), node.Z.ToTeklaLength());
                    convertedListOfPoints.Add(transformedPoint);
                }
            }
            // The first-geometry check also guards the index: an empty table leaves it null, so
            // the list is never indexed when empty.
            if (fistMemberGeometry != null && fistMemberGeometry.ClosedCurve)
            {
                convertedListOfPoints.Add(convertedListOfPoints[0]);
            }
            return convertedListOfPoints;
        }

        /// <summary>
        /// Treats any edge type other than Edge_None as curved and stops at the first one found.
        /// </summary>
        private bool ContainsArc(Member2dGeometries tableOfGeometry)
        {
            System.Collections.IEnumerator enumererator = tableOfGeometry.GetEnumerator();
            while (enumererator.MoveNext())
            {
                Member2dGeometry edge = enumererator.Current as Member2dGeometry;
                if (edge != null && edge.Edge != Enums.Member2dEdgeType.Edge_None)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a polygon mesh in the host's local system. It uses an anchor point and a rotated
        /// direction for the main bars, the converted contour, sizes and spacings from the
        /// reinforcement, and a cover offset from the member thickness. The mesh is returned
        /// uninserted.
        /// </summary>
        private RebarMesh CreateRebarMesh(Reinforcement2D reinforcement, ModelObject fatherObj)
        {
            Member2d memberContainingReinforcement = reinforcement.Member;
            // The anchor is the first contour point of a plate or the start point of a beam. Any
            // other host type gives null, and no mesh is made.
            Point anchorPoint = (fatherObj as ContourPlate)?.Contour.ContourPoints.Cast<Point>().First() ?? (fatherObj as Beam)?.StartPoint;

            if (anchorPoint == null)
                return null;

            // The main-bar direction is the member's LCS angle plus the first-direction angle,
            // turned a further quarter turn (π/2) when the direction nearest the surface is Up.
            double directionAngleOfSecondReinforcement = reinforcement.Member.LCSAngle + reinforcement.AngleOfFirstDirection + (reinforcement.DirectionCloseToSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.DirectionCloseToSurface.Up ? (Math.PI / 2.0) : 0.0);
            TransformationPlane transformationPlane = new TransformationPlane(fatherObj.GetCoordinateSystem());
            Point localAnchor = transformationPlane.TransformationMatrixToLocal.Transform(anchorPoint);
            // Rotates a point 500 units along local X by the angle, around the anchor. Example:
            // angle π/2 turns (ax+500, ay) into (ax, ay+500). Start and end are then taken back to
            // global coordinates.
            Point teklaPoint = new Point(localAnchor.X + 500.0, localAnchor.Y, localAnchor.Z);
            double x = Math.Cos(directionAngleOfSecondReinforcement) * (teklaPoint.X - localAnchor.X) - Math.Sin(directionAngleOfSecondReinforcement) * (teklaPoint.Y - localAnchor.Y) + localAnchor.X;
            double y = Math.Sin(directionAngleOfSecondReinforcement) * (teklaPoint.X - localAnchor.X) + Math.Cos(directionAngleOfSecondReinforcement) * (teklaPoint.Y - localAnchor.Y) + localAnchor.Y;
            double firstDiameter = reinforcement.Diameter.ToTeklaLength();
            double secondDiameter = reinforcement.Diameter2.ToTeklaLength();
            double firstSpacing = reinforcement.BarDistance.ToTeklaLength();
            double secondSpacing = reinforcement.BarDistance2.ToTeklaLength();
            RebarMesh rebarMesh = new RebarMesh();
            rebarMesh.MeshType = RebarMesh.RebarMeshTypeEnum.POLYGON_MESH;
            rebarMesh.Father = fatherObj;
            rebarMesh.StartPoint = transformationPlane.TransformationMatrixToGlobal.Transform(localAnchor);
            rebarMesh.EndPoint = transformationPlane.TransformationMatrixToGlobal.Transform(new Point(x, y, localAnchor.Z));
            rebarMesh.Polygon = new Polygon
            {
                Points = new ArrayList(this.GetContour(reinforcement.TableOfGeometry))
            };
            rebarMesh.CatalogName = "TORTETRA";
            // Convert.ToInt32 rounds to the nearest integer with ties to even. Example: a
            // converted diameter of 12.5 becomes "12" and 12.6 becomes "13".
            rebarMesh.LongitudinalSize = Convert.ToInt32(firstDiameter).ToString();
            rebarMesh.CrossSize = Convert.ToInt32(secondDiameter).ToString();
            rebarMesh.LeftOverhangCross = 20.0;
            rebarMesh.LeftOverhangLongitudinal = 40.0;
            rebarMesh.RightOverhangCross = 20.0;
            rebarMesh.RightOverhangLongitudinal = 40.0;
            rebarMesh.LongitudinalSpacingMethod = RebarMesh.RebarMeshSpacingMethodEnum.SPACING_TYPE_SAME_DISTANCE;
            rebarMesh.LongitudinalDistances.Add(firstSpacing);
            rebarMesh.CrossDistances.Add(secondSpacing);
            // The name is the reinforcement name, or "Reinforcement" when it is null, with the
            // member Id appended directly.
            rebarMesh.Name = (reinforcement.Name ?? "Reinforcement") + memberContainingReinforcement.Id.ToString();
            rebarMesh.Class = 7;
            rebarMesh.NumberingSeries.StartNumber = 0;
            rebarMesh.NumberingSeries.Prefix = "Mesh";
            rebarMesh.Grade = reinforcement.Material.Name;
            rebarMesh.OnPlaneOffsets.Add(0.0);
            // Offset from the host plane is half the thickness minus twice the sum of both
            // diameters, positive for the top surface and negative otherwise. Example: thickness
            // 200 with diameters 10 and 10 gives 100 − 40 = 60, so +60 at the top and −60 at the
            // bottom. ValidateRebarMesh may negate it after insert.
            rebarMesh.FromPlaneOffset = (memberContainingReinforcement.Thickness.ToTeklaLength() / 2.0 - (reinforcement.Diameter + reinforcement.Diameter2).ToTeklaLength() * 2.0) * (reinforcement.ReinforcementSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.ReinforcementSurface.Top ? 1 : -1);
            rebarMesh.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
            rebarMesh.StartPointOffsetValue = 0.0;
            rebarMesh.CutByFatherPartCuts = true;
            // The cross-bar side depends on both the surface and which direction lies nearest to
            // it.
            rebarMesh.CrossBarLocation = GetRebarMeshCrossBarLocation(reinforcement);
            return rebarMesh;
        }

        /// <summary>
        /// Mapping: top with Down gives ABOVE and top otherwise gives BELOW. Bottom with Down gives
        /// BELOW and bottom otherwise gives ABOVE.
        /// </summary>
        private static RebarMesh.RebarMeshCrossBarLocationEnum GetRebarMeshCrossBarLocation(Reinforcement2D reinforcement)
        {
            RebarMesh.RebarMeshCrossBarLocationEnum crossBarLocation;
            if (reinforcement.ReinforcementSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.ReinforcementSurface.Top)
            {
                crossBarLocation = (reinforcement.DirectionCloseToSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.DirectionCloseToSurface.Down) ? RebarMesh.RebarMeshCrossBarLocationEnum.LOCATION_TYPE_ABOVE : RebarMesh.RebarMeshCrossBarLocationEnum.LOCATION_TYPE_BELOW;
            }
            else
            {
                crossBarLocation = (reinforcement.DirectionCloseToSurface == Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.DirectionCloseToSurface.Down) ? RebarMesh.RebarMeshCrossBarLocationEnum.LOCATION_TYPE_BELOW : RebarMesh.RebarMeshCrossBarLocationEnum.LOCATION_TYPE_ABOVE;
            }

            return crossBarLocation;
        }

        /// <summary>
        /// Creates Repetition copies of one free bar polyline on the host named by its first
        /// allocation. The copies are returned uninserted.
        /// </summary>
        private List<SingleRebar> CreateFreeBars(Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.FreeReinforcementBar freeBar)
        {
            // Without allocations the literal name "UNK" is searched for. No matching plate or
            // beam gives an empty list.
            var allocationName = freeBar.Allocations.FirstOrDefault()?.Name ?? "UNK";
            ModelObject host = this._platesCollection.Get().FirstOrDefault(x => x.Name.Equals(allocationName)) as ModelObject;
            if (host == null)
            {
                host = this._beamsCollection.Get().FirstOrDefault(x => x.Name.Equals(allocationName));
            }
            if (host == null)
                return new List<SingleRebar>();

            var nodes = this.GetContour(freeBar.TableOfGeometry);

            // Copy i is the contour shifted by i times the converted direction step. Example:
            // Repetition 3 with a converted DirX of 100 gives X shifts of 0, 100 and 200.
            // Enumerable.Range throws for a negative repetition.
            return Enumerable.Range(0, freeBar.Repetition).ToList().Select(i =>
            {
                var xInc = i * freeBar.DirX.ToTeklaLength();
                var yInc = i * freeBar.DirY.ToTeklaLength();
                var zInc = i * freeBar.DirZ.ToTeklaLength();

                var rebar = new SingleRebar
                {
                    Polygon = new Polygon
                    {
                        Points = new ArrayList(nodes.Select(x => new Point(x.X + xInc, x.Y + yInc, x.Z + zInc)).ToList())
                    }
                };
                rebar.Father = host;
                rebar.Name = freeBar.Name;
                rebar.Class = 9;
                rebar.Size = Convert.ToInt32(freeBar.Diameter.ToTeklaLength()).ToString();
                rebar.NumberingSeries.StartNumber = 0;
                rebar.NumberingSeries.Prefix = "Single";
                rebar.Grade = freeBar.Material.Name;
                // A single zero on-plane offset keeps the bar on the given polyline. Both hook
                // shapes are NO_HOOK.
                rebar.OnPlaneOffsets = new ArrayList { 0.0 };

                rebar.StartHook.Angle = 90.0;
                rebar.StartHook.Length = 10.0;
                rebar.StartHook.Radius = 10.0;
                rebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                rebar.EndHook.Angle = 90.0;
                rebar.EndHook.Length = 10.0;
                rebar.EndHook.Radius = 10.0;
                rebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                return rebar;
            }).ToList();
        }

        /// <summary>
        /// Builds the stirrup rebar groups zone by zone along the beam. Per-zone counts, spacings
        /// and offsets come from GetStrirrupConfigurations. They may be reversed to match the beam
        /// direction, and the first start offset is adjusted to the available length. Each zone is
        /// then placed after the previous one through the shared running length.
        /// </summary>
        private List<RebarGroup> CreateStirrups(ReinforcmentLayerZoneData reinf, Beam beam, Member member)
        {
            var barNumbers = this.GetStrirrupConfigurations(reinf, out var distances, out var beginOffsets, out var endOffsets, out var diameters);

            // For reversed members or beams every per-zone list is reversed, and the new first
            // start offset absorbs the new last end offset. Example: begin [a,b] and end [c,d]
            // become begin [b+c,a] and end [d,c]. Partitioned single zones keep their order.
            if (member.ShouldReverseNodes() || this.IsReveredBeam(beam))
            {
                if (!IsSingleZoneWithPartions(reinf))
                {
                    barNumbers.Reverse();
                    distances.Reverse();
                    diameters.Reverse();
                    beginOffsets.Reverse();
                    endOffsets.Reverse();
                    beginOffsets[0] = beginOffsets[0] + endOffsets.LastOrDefault();
                }
            }

            // For asymmetric single-zone layouts the second and third start offsets are
            // overwritten with the second zone's spacing. This needs at least three entries.
            if (IsAsymetricInSingleZone(reinf))
            {
                beginOffsets[1] = distances[1];
                beginOffsets[2] = distances[1];
            }

            // Total stirrup length: for each zone, countable gaps × spacing plus its start and end
            // offsets (offsets count as zero when asymmetric), all converted. Example with no
            // partitions: zones (5 bars, 0.2, begin 0.05) and (3 bars, 0.3, end 0.05) give 0.85 +
            // 0.65 = 1.5 before conversion.
            double barsLength = Enumerable.Range(0, barNumbers.Count).Select(i =>
            {
                bool isAssymetric = IsAsymetricInSingleZone(reinf);
                double startOffset = beginOffsets.Count > i && !isAssymetric ? beginOffsets[i] : 0;
                double endOffset = endOffsets.Count > i && !isAssymetric ? endOffsets[i] : 0;
                int barNumber = barNumbers[i];
                double distance = distances[i];
                return (this.GetCountableRebars(reinf, barNumber) * distance.ToTeklaLength()) + startOffset.ToTeklaLength() + endOffset.ToTeklaLength();
            }).Sum();

            double beamLength = PositionConverters.FindDistance(beam.StartPoint, beam.EndPoint);

            // If the stirrups overrun a BEAM-type part, the first start offset becomes half the
            // overrun, converted back to exchange units. Otherwise, since CanIgnoreStartOffset is
            // the same test as the second condition, any non-partitioned layout gets a first start
            // offset of zero.
            if (barsLength > beamLength && beam.Type == Beam.BeamTypeEnum.BEAM && !IsSingleZoneWithPartions(reinf))
            {
                beginOffsets[0] = ((barsLength - beamLength) / 2.0).ToTortetraLength();
            }
            else if (CanIgnoreStartOffset(reinf) && !IsSingleZoneWithPartions(reinf))
            {
                beginOffsets[0] = 0;
            }

            // Running length shared by reference with GetStirrupsGeometry. It moves each zone past
            // the start offset, bars and end offset of the zones before it.
            double preLength = 0.0;
            var returnList = new List<RebarGroup>();

            for (int i = 0; i < barNumbers.Count; i++)
            {
                // Zones with zero bars are skipped entirely and do not advance the running length.
                if (barNumbers[i] != 0)
                {
                    try
                    {
                        // Bar cross-section points are recomputed for every zone from the same
                        // record, beam and member.
                        List<KeyValuePair<Point, Point>> rebarPoints = this.GetPoints(reinf, beam, member);

                        double startOffset = beginOffsets.Count > i ? beginOffsets[i] : 0;
                        double endOffset = endOffsets.Count > i ? endOffsets[i] : 0;
                        double spacing = distances[i];
                        var geometries = this.GetStirrupsGeometry(reinf, beam, rebarPoints, barNumbers[i], spacing, startOffset, endOffset, ref preLength);
                        returnList.AddRange(this.CreateRebarGroups(geometries, beam, reinf, i));
                    }
                    catch (Exception exc)
                    {
                        this.StatusReporter.ReportError(exc.ToString());
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Turns each stirrup shape into one RebarGroup spanning its bar count. The first polygon
        /// sits at the shape and the second is shifted along the geometry normal by (count − 1) ×
        /// spacing, with target spacing filling the gap between them. Example: 5 bars at 150 put
        /// the second polygon 600 further along.
        /// </summary>
        private List<RebarGroup> CreateRebarGroups(IEnumerable<ReinforcementGeometry> geometries, Beam beam, ReinforcmentLayerZoneData reinf, int i)
        {
            var returnList = new List<RebarGroup>();
            foreach (var rebarGeometry in geometries)
            {
                IList<Point> points = rebarGeometry.Points;
                // Empty shapes are skipped. GetStirrupsGeometry can produce one when its last
                // shape closes exactly at the final point.
                if (points.Count == 0)
                    continue;

                RebarGroup rebarGroup = new RebarGroup();
                Polygon pol1 = new Polygon();
                Polygon pol2 = new Polygon();
                points.ToList().ForEach(p =>
                {
                    pol1.Points.Add(ReinforcementUtils.OffsetPoint(p, rebarGeometry.Normal, 0 * rebarGeometry.RebarSpacing));
                    pol2.Points.Add(ReinforcementUtils.OffsetPoint(p, rebarGeometry.Normal, (rebarGeometry.RebarNumber - 1) * rebarGeometry.RebarSpacing));
                });
                rebarGroup.Polygons.Add(pol1);
                rebarGroup.Polygons.Add(pol2);

                rebarGroup.RadiusValues.Add(10.0);
                rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
                rebarGroup.Spacings.Add(rebarGeometry.RebarSpacing);
                rebarGroup.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;
                rebarGroup.Father = beam;
                // Group names carry the zone index after "#", so groups from different zones of
                // the same record stay distinct.
                rebarGroup.Name = reinf.Name + "#" + i;
                rebarGroup.Class = 7;
                // The size is the first diameter of the first array, converted and formatted with
                // invariant culture. "6" is used only when there is no first array.
                rebarGroup.Size = reinf.Diameters.FirstOrDefault()?.FirstOrDefault().ToTeklaLength().ToString(CultureInfo.InvariantCulture) ?? "6";


                rebarGroup.NumberingSeries.StartNumber = 0;
                rebarGroup.NumberingSeries.Prefix = "Group";
                rebarGroup.Grade = reinf.Materials.FirstOrDefault()?.Name ?? "A500HW";

                // A shape whose first and last points coincide is a closed stirrup. It gets custom
                // 90° hooks and zero cover offsets, while open shapes keep the group's default
                // hooks.
                bool isClosed = points.First().IsIdentical(points.Last());
                if (isClosed)
                {
                    rebarGroup.StartHook.Shape = RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK;
                    rebarGroup.StartHook.Angle = 90;
                    rebarGroup.StartHook.Length = 3;
                    rebarGroup.StartHook.Radius = 20;
                    rebarGroup.EndHook.Shape = RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK;
                    rebarGroup.EndHook.Angle = 90;
                    rebarGroup.EndHook.Length = 3;
                    rebarGroup.EndHook.Radius = 20;
                    rebarGroup.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebarGroup.StartPointOffsetValue = 0;
                    rebarGroup.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebarGroup.EndPointOffsetValue = 0;
                    rebarGroup.FromPlaneOffset = 0.0;
                }

                returnList.Add(rebarGroup);
            }
            return returnList;
        }

        /// <summary>
        /// Places longitudinal bars evenly around a circle for circular sections. The centre is the
        /// beam start moved along the driving direction by PositionX1, and the radius is the local
        /// distance from that centre to the first computed bar point. Each bar runs along the beam
        /// for its share of the beam length. Unsupported sections or exceptions give null.
        /// </summary>
        private SingleRebar[] CreateSingleRebarsForCircularSection(ReinforcmentLayerZoneData reinf, Beam beam, Member member)
        {
            try
            {
                var cross = member.CrossSection;
                if (cross.ProfileShape == Structural.ModelData.Enums.ProfileShape.Otherwise || cross.FEMSectionName.Equals("Oval", System.StringComparison.OrdinalIgnoreCase))
                    return null;

                List<KeyValuePair<Point, Point>> rebarPoints = this.GetPoints(reinf, beam, member);

                var longitudinalBarGeometry = this.GetLongitudinalGeometry(reinf, rebarPoints, beam);

                // Bar length is the beam length scaled by the span between PositionX1 and
                // PositionX2. Example: 6000 with positions 0.1 and 0.9 gives 4800.
                double length = PositionConverters.FindDistance(beam.StartPoint, beam.EndPoint) * (reinf.PositionX2 - reinf.PositionX1);

                // Angular step in degrees. Example: 4 bars give 90°, placing bars at local (Y+d,
                // Z), (Y, Z+d), (Y−d, Z) and (Y, Z−d) around the centre, all at the centre's local
                // X.
                double angles = 360.0 / longitudinalBarGeometry.RebarNumber;

                TransformationPlane transformationPlane = new TransformationPlane(beam.GetCoordinateSystem());
                Point drivingVector = ReinforcementUtils.GetDrivingVector(beam);
                Point loc = transformationPlane.TransformationMatrixToLocal.Transform(ReinforcementUtils.OffsetPoint(beam.StartPoint, drivingVector, reinf.PositionX1.ToTeklaLength()));
                double d = PositionConverters.FindDistance(transformationPlane.TransformationMatrixToLocal.Transform(rebarPoints[0].Key), loc);

                List<KeyValuePair<Point, Point>> pointReberList = new List<KeyValuePair<Point, Point>>();
                for (int i = 0; i < longitudinalBarGeometry.RebarNumber; i++)
                {
                    var x = Math.Cos(angles * Math.PI / 180 * i);
                    var y = Math.Sin(angles * Math.PI / 180 * i);
                    Point newPoint = new Point(loc.X, loc.Y + (d * x), loc.Z + (d * y));
                    Point startPoint = transformationPlane.TransformationMatrixToGlobal.Transform(newPoint);
                    Point endPoint = ReinforcementUtils.OffsetPoint(startPoint, drivingVector, length);
                    pointReberList.Add(new KeyValuePair<Point, Point>(startPoint, endPoint));
                }

                return pointReberList.Select(x =>
                {
                    Polygon polygon = new Polygon();
                    polygon.Points.Add(x.Key);
                    polygon.Points.Add(x.Value);
                    SingleRebar singleRebar = new SingleRebar
                    {
                        Polygon = polygon
                    };
                    singleRebar.Father = beam;
                    singleRebar.Name = reinf.Name;
                    singleRebar.Class = 9;
                    singleRebar.Size = reinf.Diameters.FirstOrDefault()?.FirstOrDefault().ToTeklaLength().ToString(CultureInfo.InvariantCulture) ?? "6";
                    singleRebar.NumberingSeries.StartNumber = 0;
                    singleRebar.NumberingSeries.Prefix = "Single";
                    singleRebar.Grade = reinf.Materials.FirstOrDefault()?.Name ?? "B500B";
                    singleRebar.OnPlaneOffsets = new ArrayList { 0.0 };
                    singleRebar.StartHook.Angle = 90.0;
                    singleRebar.StartHook.Length = 10.0;
                    singleRebar.StartHook.Radius = 10.0;
                    singleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    singleRebar.EndHook.Angle = 90.0;
                    singleRebar.EndHook.Length = 10.0;
                    singleRebar.EndHook.Radius = 10.0;
                    singleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    return singleRebar;
                }).ToArray();
            }
            catch (Exception exc)
            {
                // Errors are only logged here. The caller sees null and reports the record as
                // ignored.
                this.StatusReporter.LogError(exc.ToString());
            }
            return null;
        }

        /// <summary>
        /// Builds one straight SingleRebar from the two end points of the longitudinal geometry,
        /// used when a zone has at most one bar per position. Unsupported sections or exceptions
        /// give null.
        /// </summary>
        private SingleRebar[] CreateSingleRebar(ReinforcmentLayerZoneData reinf, Beam beam, Member member)
        {
            try
            {
                var cross = member.CrossSection;
                if (cross.ProfileShape == Structural.ModelData.Enums.ProfileShape.Otherwise || cross.FEMSectionName.Equals("Oval", System.StringComparison.OrdinalIgnoreCase))
                    return null;

                List<KeyValuePair<Point, Point>> rebarPoints = this.GetPoints(reinf, beam, member);

                var longitudinalBarGeometry = this.GetLongitudinalGeometry(reinf, rebarPoints, beam);

                Point firstPoint = longitudinalBarGeometry.Points[0];
                Point secondPonint = longitudinalBarGeometry.Points[1];

                Polygon polygon = new Polygon();
                polygon.Points.Add(firstPoint);
                polygon.Points.Add(secondPonint);
                SingleRebar singleRebar = new SingleRebar
                {
                    Polygon = polygon
                };
                singleRebar.Father = beam;
                singleRebar.Name = reinf.Name;
                singleRebar.Class = 9;
                singleRebar.Size = reinf.Diameters.FirstOrDefault()?.FirstOrDefault().ToTeklaLength().ToString(CultureInfo.InvariantCulture) ?? "6";
                singleRebar.NumberingSeries.StartNumber = 0;
                singleRebar.NumberingSeries.Prefix = "Single";
                singleRebar.Grade = reinf.Materials.FirstOrDefault()?.Name ?? "B500B";
                singleRebar.OnPlaneOffsets = new ArrayList { 0.0 };
                singleRebar.StartHook.Angle = 90.0;
                singleRebar.StartHook.Length = 10.0;
                singleRebar.StartHook.Radius = 10.0;
                singleRebar.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                singleRebar.EndHook.Angle = 90.0;
                singleRebar.EndHook.Length = 10.0;
                singleRebar.EndHook.Radius = 10.0;
                singleRebar.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                return new SingleRebar[] { singleRebar };
            }
            catch (Exception exc)
            {
                this.StatusReporter.LogError(exc.ToString());
            }
            return null;
        }

        /// <summary>
        /// Builds one RebarGroup of parallel straight bars. Bar 0 is the longitudinal geometry's
        /// segment, and bar i is that segment shifted by i times the geometry normal, so only the
        /// first two computed bar positions set the pattern. Example: first start at Y 0, step 50,
        /// 3 bars give bars at Y 0, 50 and 100.
        /// </summary>
        private RebarGroup CreateLongitudinalReinforcement(ReinforcmentLayerZoneData reinf, Beam beam, Member member)
        {
            try
            {
                var cross = member.CrossSection;
                if (cross.ProfileShape == Structural.ModelData.Enums.ProfileShape.Otherwise || cross.FEMSectionName.Equals("Oval", System.StringComparison.OrdinalIgnoreCase))
                    return null;

                List<KeyValuePair<Point, Point>> rebarPoints = this.GetPoints(reinf, beam, member);

                var longitudinalBarGeometry = this.GetLongitudinalGeometry(reinf, rebarPoints, beam);

                List<Polygon> polygons = new List<Polygon>();
                Point firstPoint = longitudinalBarGeometry.Points[0];
                Point secondPoint = longitudinalBarGeometry.Points[1];

                Polygon polygon = new Polygon();
                polygon.Points.Add(firstPoint);
                polygon.Points.Add(secondPoint);
                polygons.Add(polygon);
                for (int i = 1; i < longitudinalBarGeometry.RebarNumber; i++)
                {
                    Polygon polygon2 = new Polygon();
                    polygon2.Points.Add(new Point(longitudinalBarGeometry.Points[0].X + i * longitudinalBarGeometry.Normal.X, longitudinalBarGeometry.Points[0].Y + i * longitudinalBarGeometry.Normal.Y, longitudinalBarGeometry.Points[0].Z + i * longitudinalBarGeometry.Normal.Z));
                    polygon2.Points.Add(new Point(longitudinalBarGeometry.Points[1].X + i * longitudinalBarGeometry.Normal.X, longitudinalBarGeometry.Points[1].Y + i * longitudinalBarGeometry.Normal.Y, longitudinalBarGeometry.Points[1].Z + i * longitudinalBarGeometry.Normal.Z));
                    polygons.Add(polygon2);
                }
                RebarGroup rebarGroup = new RebarGroup();
                polygons.ForEach(delegate (Polygon x)
                {
                    rebarGroup.Polygons.Add(x);
                });
                rebarGroup.Father = beam;
                rebarGroup.Name = reinf.Name;
                // Class and numbering prefix differ from the stirrup groups (class 7, "Group") and
                // single rebars (class 9, "Single").
                rebarGroup.Class = 3;
                rebarGroup.Size = reinf.Diameters.FirstOrDefault()?.FirstOrDefault().ToTeklaLength().ToString(CultureInfo.InvariantCulture) ?? "6";
                rebarGroup.NumberingSeries.StartNumber = 0;
                rebarGroup.NumberingSeries.Prefix = "LONG";
                rebarGroup.Grade = reinf.Materials.FirstOrDefault()?.Name ?? "B500B";
                rebarGroup.RadiusValues.Add(30.0);
                rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
                rebarGroup.Spacings.Add(longitudinalBarGeometry.RebarSpacing);
                rebarGroup.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;
                rebarGroup.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                rebarGroup.StartHook.Angle = 90.0;
                rebarGroup.StartHook.Length = 3.0;
                rebarGroup.StartHook.Radius = 20.0;
                rebarGroup.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                rebarGroup.EndHook.Angle = 90.0;
                rebarGroup.EndHook.Length = 3.0;
                rebarGroup.EndHook.Radius = 20.0;
                rebarGroup.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                rebarGroup.StartPointOffsetValue = 0.0;
                rebarGroup.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                rebarGroup.EndPointOffsetValue = 0.0;
                rebarGroup.FromPlaneOffset = 0.0;

                return rebarGroup;
            }
            catch (Exception exc)
            {
                this.StatusReporter.LogError(exc.ToString());
            }
            return null;
        }

        /// <summary>
        /// Builds stirrup shapes for one zone. It moves each bar start point along the beam's
        /// driving direction to where this zone begins, cuts the point sequence into separate
        /// closed shapes, and advances the shared running length past this zone. Only the start
        /// (Key) points of rebarPoints are used.
        /// </summary>
        private IEnumerable<ReinforcementGeometry> GetStirrupsGeometry(ReinforcmentLayerZoneData reinf, Beam beam, List<KeyValuePair<Point, Point>> rebarPoints, int rebarNumber, double spacing, double startOffset, double endOffset, ref double preLength)
        {
            var returnList = new List<ReinforcementGeometry>();
            startOffset = startOffset.ToTeklaLength();
            endOffset = endOffset.ToTeklaLength();
            spacing = spacing.ToTeklaLength();

            bool isAssymetric = IsAsymetricInSingleZone(reinf);

            // Zone length is the countable gaps times the spacing, plus the start offset unless
            // the layout is asymmetric.
            double length = this.GetCountableRebars(reinf, rebarNumber) * spacing + (isAssymetric ? 0 : startOffset);

            double startOffsetTotal = startOffset + preLength;

            // Example without asymmetry: running length 0, 5 bars at 150, start 50 and end 40. The
            // zone starts at 50, its length is 650, and the running length becomes 690, where the
            // next zone's start offset is added.
            preLength += length + (isAssymetric ? 0 : endOffset);

            preLength += isAssymetric ? startOffset : 0;

            Point drivingVector = ReinforcementUtils.GetDrivingVector(beam);
            List<Point> points = new List<Point>();
            foreach (KeyValuePair<Point, Point> rebarPoint in rebarPoints)
            {
                var start = ReinforcementUtils.OffsetPoint(rebarPoint.Key, drivingVector, startOffsetTotal);
                // A point identical to one already collected closes the current shape, and a new
                // one begins. Example: A,B,C,D,A,E,F gives shapes [A,B,C,D,A] and [E,F].
                bool any = points.Any(x => x.IsIdentical(start));
                points.Add(start);

                if (any)
                {
                    returnList.Add(new ReinforcementGeometry(drivingVector, points, rebarNumber, spacing));
                    points = new List<Point>();
                }
            }
            returnList.Add(new ReinforcementGeometry(drivingVector, points, rebarNumber, spacing));
            return returnList;
        }

        /// <summary>
        /// Describes a longitudinal layout. The first bar starts at the first computed point and
        /// runs along the unit beam direction for the zone's share of the beam length. The step to
        /// the second computed start point is passed as the bar direction, and its length as the
        /// spacing. One bar gives a zero direction and zero spacing.
        /// </summary>
        private ReinforcementGeometry GetLongitudinalGeometry(ReinforcmentLayerZoneData reinf, List<KeyValuePair<Point, Point>> rebarPoints, Beam beam)
        {
            int numberOfBars = reinf.NoOfBars.Max();

            double beamLength = PositionConverters.FindDistance(beam.StartPoint, beam.EndPoint);
            Point a = beam.EndPoint - beam.StartPoint;
            // A zero-length beam divides by zero here, which yields NaN or infinite components.
            Point vector = new Point(a.X / beamLength, a.Y / beamLength, a.Z / beamLength);
            double distance = beamLength * (reinf.PositionX2 - reinf.PositionX1);

            Point firstPoint = rebarPoints[0].Key;
            Point secondPoint = new Point(firstPoint.X + vector.X * distance, firstPoint.Y + vector.Y * distance, firstPoint.Z + vector.Z * distance);

            Point barDirection;
            double barSpacing;
            if (numberOfBars > 1)
            {
                Point secondRebarPoint = rebarPoints[1].Key;
                barSpacing = PositionConverters.FindDistance(secondRebarPoint, firstPoint);
                barDirection = new Point(secondRebarPoint.X - firstPoint.X, secondRebarPoint.Y - firstPoint.Y, secondRebarPoint.Z - firstPoint.Z);
            }
            else
            {
                barDirection = new Point(0, 0, 0);
                barSpacing = 0;
            }
            return new ReinforcementGeometry(barDirection, new List<Point>() { firstPoint, secondPoint }, reinf.NoOfBars.Max(), barSpacing);
        }

        /// <summary>
        /// Converts the record's per-bar begin/end coordinates into global Tekla points. It shifts
        /// them by member eccentricity when that is non-zero within a 0.000001 tolerance, mirrors
        /// them for L and Z sections, and passes them through the centroid adjustment. Finally it
        /// maps them through the beam's local system combined with a quarter turn about the driving
        /// direction.
        /// </summary>
        private List<KeyValuePair<Point, Point>> GetPoints(ReinforcmentLayerZoneData reinf, Beam beam, Member member)
        {
            TransformationPlane tp = new TransformationPlane(beam.GetCoordinateSystem());
            Point drivingVector = ReinforcementUtils.GetDrivingVector(beam);
            Matrix transformation = tp.TransformationMatrixToGlobal * MatrixFactory.Rotate(Math.PI / 2, new Vector(drivingVector.X, drivingVector.Y, drivingVector.Z));

            List<double> xBeg = reinf.XBeg;
            var yBeg = reinf.YBeg;
            var zBeg = reinf.ZBeg;

            List<double> xEnd = reinf.XEnd;
            var yEnd = reinf.YEnd;
            var zEnd = reinf.ZEnd;

            if (Math.Abs(member.Ey).IsGreaterThan(0, 0.000001) || Math.Abs(member.Ez).IsGreaterThan(0, 0.000001))
            {
                yBeg = yBeg.Select(x => x - member.Ey).ToList();
                yEnd = yEnd.Select(x => x - member.Ey).ToList();

                zBeg = zBeg.Select(x => x - member.Ez).ToList();
                zEnd = zEnd.Select(x => x - member.Ez).ToList();
            }
            CheckForLSection(member, ref yBeg, ref yEnd, ref zBeg, ref zEnd);

            ReinforcementUtils.CentroidAdjustments(beam, member, ref xBeg, ref xEnd, ref yBeg, ref yEnd, ref zBeg, ref zEnd);
            
            // The number of pairs comes from XBeg. The other five coordinate lists must be at
            // least that long, or indexing throws.
            return Enumerable.Range(0, xBeg.Count).Select(i => new
            {
                i,
                startPoint = new Point(xBeg[i].ToTeklaLength(), yBeg[i].ToTeklaLength(), zBeg[i].ToTeklaLength())
            }).Select(a => new
            {
                a,
                endPoint = new Point(xEnd[a.i].ToTeklaLength(), yEnd[a.i].ToTeklaLength(), zEnd[a.i].ToTeklaLength())
            }).Select(a => new KeyValuePair<Point, Point>(transformation.Transform(a.a.startPoint), transformation.Transform(a.endPoint))).ToList();
        }

        /// <summary>
        /// Yields per-zone bar counts plus spacings, start offsets, end offsets and diameters.
        /// Without parts, it takes the first Numbers array and, from each other table, the first
        /// array of the same length; any of these out lists is null when no length matches. With
        /// parts, it interleaves zone values with the values of the last arrays, part by part.
        /// </summary>
        private List<int> GetStrirrupConfigurations(ReinforcmentLayerZoneData reinf, out List<double> distances, out List<double> beginOffsets, out List<double> endOffsets, out List<double> diameters)
        {
            List<int> barNumbers = new List<int>();

            if (reinf.Parts.Any())
            {
                //asymetric
                int zonalPassageCounter = 0;
                var zoneBarNumbers = reinf.Numbers.FirstOrDefault()?.ToList() ?? new List<int>();
                // Arrays are chosen by the unfiltered count length and then stripped of
                // non-positive entries, so later entries move down one index for each value
                // dropped.
                var zoneSpacings = reinf.RealDistances.FirstOrDefault((x) => x.Length == zoneBarNumbers.Count)?.Where(x => x > 0).ToList() ?? new List<double>();
                var zoneBeginOffsets = reinf.DistancesToBegin.FirstOrDefault(x => x.Length == zoneBarNumbers.Count)?.Where(x => x > 0).ToList() ?? new List<double>();
                var zoneEndOffsets = reinf.DistancesToEnd.FirstOrDefault(x => x.Length == zoneBarNumbers.Count)?.Where(x => x > 0).ToList() ?? new List<double>();
                var zoneDiameters = reinf.Diameters.FirstOrDefault(x => x.Length == zoneBarNumbers.Count)?.Where(x => x > 0).ToList() ?? new List<double>();

                zoneBarNumbers = zoneBarNumbers.Where(x => x > 0).ToList();
                zoneSpacings = zoneSpacings.Where(x => x > 0).ToList();
                zoneBeginOffsets = zoneBeginOffsets.Where(x => x > 0).ToList();
                zoneEndOffsets = zoneEndOffsets.Where(x => x > 0).ToList();
                zoneDiameters = zoneDiameters.Where(x => x > 0).ToList();

                int[] lastOrDefault = reinf.Numbers.LastOrDefault();
                var lastBarNumbers = lastOrDefault != null ? lastOrDefault.ToList() : new List<int>();
                var lastSpacings = reinf.RealDistances.LastOrDefault((x) => x.Length == lastBarNumbers.Count)?.ToList() ?? new List<double>();
                var lastDiameters = reinf.Diameters.LastOrDefault((x) => x.Length == lastBarNumbers.Count)?.ToList() ?? new List<double>();

                distances = new List<double>();
                diameters = new List<double>();
                beginOffsets = new List<double>();
                endOffsets = new List<double>();

                int lastPassageCounter = 0;
                // Per part: empty adds the next zone entry, "L" adds the last-array entry at this
                // part's index, and "R" adds the next zone entry followed by that last-array
                // entry. Example: parts ["", "R"] with zone counts [4,6,8] and last counts [2,3]
                // give 4, then 6 and 3, and the leftover loop adds 8.
                foreach (string part in reinf.Parts)
                {
                    if (string.IsNullOrEmpty(part))
                    {
                        // Missing zone counts, spacings and diameters fall back to 0. Missing
                        // offsets repeat the last available offset, or 0 when there are none.
                        barNumbers.Add(zoneBarNumbers.Count > zonalPassageCounter ? zoneBarNumbers[zonalPassageCounter] : 0);
                        distances.Add(zoneSpacings.Count > zonalPassageCounter ? zoneSpacings[zonalPassageCounter] : 0);
                        diameters.Add(zoneDiameters.Count > zonalPassageCounter ? zoneDiameters[zonalPassageCounter] : 0);
                        beginOffsets.Add(zoneBeginOffsets.Count > zonalPassageCounter ? zoneBeginOffsets[zonalPassageCounter] : zoneBeginOffsets.LastOrDefault());
                        endOffsets.Add(zoneEndOffsets.Count > zonalPassageCounter ? zoneEndOffsets[zonalPassageCounter] : zoneEndOffsets.LastOrDefault());
                        zonalPassageCounter++;
                    }

                    bool hasLeft = part.Contains("L");
                    bool hasRight = part.Contains("R");
                    if (hasLeft)
                    {
                        // Last-array entries are indexed by part position, so the last arrays need
                        // an entry for every part with "L" or "R".
                        barNumbers.Add(lastBarNumbers[lastPassageCounter]);
                        distances.Add(lastSpacings[lastPassageCounter]);
                        diameters.Add(lastDiameters[lastPassageCounter]);
                    }
                    if (hasRight)
                    {
                        barNumbers.Add(zoneBarNumbers.Count > zonalPassageCounter ? zoneBarNumbers[zonalPassageCounter] : 0);
                        distances.Add(zoneSpacings.Count > zonalPassageCounter ? zoneSpacings[zonalPassageCounter] : 0);
                        diameters.Add(zoneDiameters.Count > zonalPassageCounter ? zoneDiameters[zonalPassageCounter] : 0);
                        beginOffsets.Add(zoneBeginOffsets.Count > zonalPassageCounter ? zoneBeginOffsets[zonalPassageCounter] : zoneBeginOffsets.LastOrDefault());
                        endOffsets.Add(zoneEndOffsets.Count > zonalPassageCounter ? zoneEndOffsets[zonalPassageCounter] : zoneEndOffsets.LastOrDefault());

                        barNumbers.Add(lastBarNumbers[lastPassageCounter]);
                        distances.Add(lastSpacings[lastPassageCounter]);
                        diameters.Add(lastDiameters[lastPassageCounter]);

                        zonalPassageCounter++;
                    }
                    if (!string.IsNullOrEmpty(part))
                    {
                        beginOffsets.Add(zoneBeginOffsets.Count > zonalPassageCounter ? zoneBeginOffsets[zonalPassageCounter] : zoneBeginOffsets.LastOrDefault());
                        endOffsets.Add(zoneEndOffsets.Count > zonalPassageCounter ? zoneEndOffsets[zonalPassageCounter] : zoneEndOffsets.LastOrDefault());
                    }
                    lastPassageCounter++;
                }
                // Zone entries left over after the parts are appended in order, with the same
                // fallbacks.
                if (zoneBarNumbers.Count > zonalPassageCounter)
                {
                    for (int i = zonalPassageCounter; i < zoneBarNumbers.Count; i++)
                    {
                        barNumbers.Add(zoneBarNumbers.Count > i ? zoneBarNumbers[i] : 0);
                        distances.Add(zoneSpacings.Count > i ? zoneSpacings[i] : 0);
                        diameters.Add(zoneDiameters.Count > i ? zoneDiameters[i] : 0);
                        beginOffsets.Add(zoneBeginOffsets.Count > i ? zoneBeginOffsets[i] : zoneBeginOffsets.LastOrDefault());
                        endOffsets.Add(zoneEndOffsets.Count > i ? zoneEndOffsets[i] : zoneEndOffsets.LastOrDefault());
                    }
                }
            }
            else
            {
                barNumbers = reinf.Numbers.FirstOrDefault()?.ToList() ?? new List<int>();
                distances = reinf.RealDistances.FirstOrDefault(x => x.Length == barNumbers.Count)?.ToList();
                beginOffsets = reinf.DistancesToBegin.FirstOrDefault(x => x.Length == barNumbers.Count)?.ToList();
                endOffsets = reinf.DistancesToEnd.FirstOrDefault(x => x.Length == barNumbers.Count)?.ToList();
                diameters = reinf.Diameters.FirstOrDefault(x => x.Length == barNumbers.Count)?.ToList();
            }
            return barNumbers;
        }

        /// <summary>
        /// Finds the section's profile shape by catalog id in the concrete profile table (Unknown
        /// when the id is absent). L and Z sections get their Y coordinates negated, and Z sections
        /// also their Z coordinates.
        /// </summary>
        private static void CheckForLSection(Member member, ref List<double> yBeg, ref List<double> yEnd, ref List<double> zBeg, ref List<double> zEnd)
        {
            var profileShape = Ralnelix.Tek.Utilities.CrossSectionConverter.ConcreteProfileCatalogTable.ContainsValue((int)member.CrossSection.FEMCatalogId) ? Ralnelix.Tek.Utilities.CrossSectionConverter.ConcreteProfileCatalogTable.FirstOrDefault(x => x.Value == (int)member.CrossSection.FEMCatalogId).Key : Structural.ModelData.Enums.ProfileShape.Unknown;
            if (profileShape == Structural.ModelData.Enums.ProfileShape.L || profileShape == Structural.ModelData.Enums.ProfileShape.Z)
            {
                yBeg = yBeg.Select(x => x * -1).ToList();
                yEnd = yEnd.Select(x => x * -1).ToList();
            }
            if(profileShape == Structural.ModelData.Enums.ProfileShape.Z)
            {
                zBeg = zBeg.Select(x => x * -1).ToList();
                zEnd = zEnd.Select(x => x * -1).ToList();
            }
        }

        /// <summary>
        /// Deletes the existing rebar objects whose GUIDs are listed and ignores GUIDs not in the
        /// map. One try wraps the whole loop, so an exception stops the remaining deletions and is
        /// only logged.
        /// </summary>
        private void DeleteReinforcements(string[] reinforcementGuids)
        {
            try
            {
                foreach (string reinforcement in reinforcementGuids)
                {
                    if (this._rebarHostsDictionary.ContainsKey(reinforcement))
                    {
                        this._rebarHostsDictionary[reinforcement].Delete();
                    }
                }
            }
            catch (Exception exc)
            {
                this.StatusReporter.LogError(exc.ToString());
            }
        }
    }
}
