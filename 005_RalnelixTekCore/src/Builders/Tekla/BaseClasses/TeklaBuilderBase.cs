/*
 * Base for builders that write project members, cross sections and analysis data into a Tekla
 * Structures model. ReadTeklaData clears and refills the shared model and analysis singletons, and
 * every lookup property below rebuilds its dictionary from those singletons on each access. The
 * Compare and IsRotationEqual helpers check a project member against an existing Tekla entity, and
 * each mismatch adds a label to a caller-supplied list. GetStringForModifications joins those
 * labels into one readable phrase. Subclasses implement the GetWorkUnits, Start, Build and Commit
 * steps, and they rely on CreateModel or CreateAnalysisModel to open the connections, since the
 * constructor does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.DataExchange.Utilities;
using Point = Ralnelix.Structural.ModelData.Geometry.Point;
using ResourcesRes = Ralnelix.Tek.Resources.Resources;
using TsPoint = Tekla.Structures.Geometry3d.Point;
using TsModel = Tekla.Structures.Model;
using TsAnalysis = Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Builders.Tekla.BaseClasses
{
    /// <summary>
    /// Base class of all builders used to import, update or delete cross sections and members back to Tekla Structures model.
    /// </summary>
    public abstract class TeklaBuilderBase
    {
        /// <summary>
        /// Synchronization handler used to synchronize members saved in TORTETRA and the same members held in Tekla Structures model (i.e. identify these members by unique ID-s).
        /// </summary>
        protected ITortetraExchangeSynchronization Synchronization { get; set; }

        /// <summary>
        /// Stays null until CreateModel runs, because the constructor never sets it.
        /// </summary>
        protected TsModel.Model TeklaModel { get; private set; }
        protected TsAnalysis.Analysis Analysis { get; set; }
        protected TsAnalysis.AnalysisModel AnalysisModel { get; set; }

        /// <summary>
        /// Reads straight through to the exchange settings, so once GetAnalysisModel overwrites the
        /// setting, this returns the default name.
        /// </summary>
        protected string AnalysisModelName
        {
            get { return ExchangeSettings.AnalysisModelName; }
        }
        protected IComponentProvider ComponentProvider { get; set; }
        /// <summary>
        /// These services are resolved from ComponentProvider on every access, so ComponentProvider
        /// must be set (the constructor does this) before any of them is used.
        /// </summary>
        protected IStatusReporterService StatusReporter { get { return ComponentProvider.Resolve<IStatusReporterService>(); } }
        protected ExchangeSettings ExchangeSettings { get { return ComponentProvider.Resolve<ISettingsProvider>().ExchangeSettings; } }
        protected ITeklaCore TeklaCore { get { return ComponentProvider.Resolve<ITeklaCore>(); } }
        protected INotificationService NotificationService { get { return ComponentProvider.Resolve<INotificationService>(); } }


        protected Project Project { get; set; }
        /// <summary>
        /// Calls the singleton's GetObjects on every access. Each returned entry groups Tekla items
        /// under a Name equal to their Tekla type name, and the lookups below rely on that.
        /// </summary>
        protected List<TeklaModelObject> ModelObjects { get { return Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.GetObjects(); } }
        protected Dictionary<string, TsModel.LoadGroup> LoadGroups
        {
            get
            {
                // Returns null when the model holds no load groups. ToDictionary throws on two
                // groups with the same GroupName, because there is no grouping step here.
                TeklaModelObject lg = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.LoadGroup).Name));
                if (lg == null)
                {
                    return null;
                }

                return lg.ModelObjects.Select(y => y.TeklaItem as TsModel.LoadGroup).ToDictionary(t => t.GroupName, t => t);
            }
        }
        protected Dictionary<string, TsModel.RebarMesh[]> ExistingRebarMeshes
        {
            get
            {
                TeklaModelObject meshes = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.RebarMesh).Name));
                if (meshes == null)
                {
                    return null;
                }

                // Meshes often share a name, so, like the rebar groups below, every mesh under a
                // name is kept.
                return meshes.ModelObjects.Select(y => y.TeklaItem as TsModel.RebarMesh).GroupBy(x => x.Name).ToDictionary(t => t.Key, t => t.ToArray());
            }
        }
        protected Dictionary<string, TsModel.RebarGroup[]> ExistingRebarGroups
        {
            get
            {
                TeklaModelObject groups = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.RebarGroup).Name));
                if (groups == null)
                {
                    return null;
                }

                // Rebar groups sharing a name are all kept in one array under that name.
                return groups.ModelObjects.Select(y => y.TeklaItem as TsModel.RebarGroup).GroupBy(x => x.Name).ToDictionary(t => t.Key, t => t.ToArray());
            }
        }
        protected Dictionary<string, TsModel.SingleRebar[]> ExistingSingleRebars
        {
            get
            {
                TeklaModelObject sr = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.SingleRebar).Name));
                if (sr == null)
                {
                    return null;
                }

                return sr.ModelObjects.Select(y => y.TeklaItem as TsModel.SingleRebar).GroupBy(x => x.Name).ToDictionary(t => t.Key, t => t.ToArray());
            }
        }
        /// <summary>
        /// When several beams share a name, only the first is kept, so name lookups through this
        /// dictionary reach one beam per name. The whole dictionary is rebuilt from the model
        /// objects each time the property is read.
        /// </summary>
        protected Dictionary<string, TsModel.Beam> BeamNamesDictionary
        {
            get
            {
                TeklaModelObject b = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.Beam).Name));
                if (b == null)
                {
                    return null;
                }

                return b.ModelObjects.Select(y => y.TeklaItem as TsModel.Beam).GroupBy(g => g.Name).ToDictionary(t => t.Key, t => t.First());
            }
        }
        /// <summary>
        /// Keyed by the Tekla integer ID. GroupBy keeps the first beam for any repeated ID instead
        /// of throwing.
        /// </summary>
        protected Dictionary<int, TsModel.Beam> BeamIdsDictionary
        {
            get
            {
                TeklaModelObject b = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.Beam).Name));
                if (b == null)
                {
                    return null;
                }

                return b.ModelObjects.Select(y => y.TeklaItem as TsModel.Beam).GroupBy(g => g.Identifier.ID).ToDictionary(t => t.Key, t => t.First());
            }
        }
        protected Dictionary<int, TsModel.PolyBeam> PolyBeamIdsDictionary
        {
            get
            {
                TeklaModelObject b = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.PolyBeam).Name));
                if (b == null)
                {
                    return null;
                }

                return b.ModelObjects.Select(y => y.TeklaItem as TsModel.PolyBeam).GroupBy(g => g.Identifier.ID).ToDictionary(t => t.Key, t => t.First());
            }
        }
        protected Dictionary<int, TsModel.ContourPlate> ContourPlateIdsDictionary
        {
            get
            {
                TeklaModelObject cp = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.ContourPlate).Name));
                if (cp == null)
                {
                    return null;
                }

                // Unlike the beam lookups, this has no GroupBy, so two plates with the same ID
                // make ToDictionary throw ArgumentException.
                return cp.ModelObjects.Select(y => y.TeklaItem as TsModel.ContourPlate).ToDictionary(t => t.Identifier.ID, t => t);
            }
        }
        /// <summary>
        /// Keeps only the first poly beam under each name, the same rule as BeamNamesDictionary.
        /// </summary>
        protected Dictionary<string, TsModel.PolyBeam> PolyBeamNamesDictionary
        {
            get
            {
                TeklaModelObject b = ModelObjects.FirstOrDefault(x => x.Name.Equals(typeof(TsModel.PolyBeam).Name));
                if (b == null)
                {
                    return null;
                }

                return b.ModelObjects.Select(y => y.TeklaItem as TsModel.PolyBeam).GroupBy(g => g.Name).ToDictionary(t => t.Key, t => t.First());
            }
        }
        /// <summary>
        /// Uses the GUID stored for the member's name. If none is stored, it asks the
        /// synchronization handler for a new GUID, and the search then finds a part only if one in
        /// the model already carries that GUID.
        /// </summary>
        protected TsModel.Part GetBeamEntity(ProjectObjectBase member)
        {
            string id = Synchronization.GetMemberGuid(member.Name);
            if (string.IsNullOrEmpty(id)) id = Synchronization.GetNewMemberGuid(member.Name);
            return GetBeam(id);
        }

        /// <summary>
        /// Straight beams are searched first and poly beams only when no beam matches. GUIDs are
        /// compared as strings, ignoring case. The result is null when neither kind matches or the
        /// model has neither kind. The name dictionaries serve only as null guards: each is built
        /// from the same type group as its ID dictionary, so the pair is null together.
        /// </summary>
        private TsModel.Part GetBeam(string guid)
        {
            TsModel.Part beam = null;
            if (BeamNamesDictionary != null)
            {
                beam = BeamIdsDictionary.Values.FirstOrDefault(x => x.Identifier.GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase));
            }
            if (beam == null && PolyBeamNamesDictionary != null)
            {
                beam = PolyBeamIdsDictionary.Values.FirstOrDefault(x => x.Identifier.GUID.ToString().Equals(guid, StringComparison.OrdinalIgnoreCase));
            }
            return beam;
        }
        /// <summary>
        /// Turns a count into a percentage. For example, 25 of 200 gives 12.5. Any progress above
        /// the total is capped at 99.
        /// </summary>
        protected void NotifyProgress(long progress, long totalUnits, string description)
        {
            double percent = progress <= totalUnits ? (double)progress / totalUnits * 100d : 99d;
            NotificationService.Notify(new ProgressInfoArgs(percent, description));
        }

        /// <summary>
        /// Sends a status message with -1 as the percent, then enumerates every analysis node of
        /// the current analysis model, keyed by position. The enumeration and the message repeat on
        /// every call.
        /// </summary>
        protected Dictionary<Point, TsAnalysis.AnalysisNode> GetAnalysisNodesDictionary()
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, ResourcesRes.Status_Reading_Tekla_Analysis_Model));
            return TeklaAnalysis.Instance.EnumerateAnalysisNodes(AnalysisModelName).ToDictionary(t => new Point { X = t.Position.X, Y = t.Position.Y, Z = t.Position.Z }, t => t);
        }

        /// <summary>
        /// Polls GetConnectionStatus up to 11 times (idx 0 to 10) with no delay, and stops at the
        /// first true. If the connection never comes up, the model object is kept anyway and
        /// nothing is reported.
        /// </summary>
        protected void CreateModel()
        {
            TeklaModel = new TsModel.Model();
            const int retryCount = 10;
            for (int idx = 0; idx <= retryCount; ++idx)
            {
                if (TeklaModel.GetConnectionStatus())
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Same polling as CreateModel, but for the analysis connection.
        /// </summary>
        protected void CreateAnalysisModel()
        {
            Analysis = new TsAnalysis.Analysis();
            const int retryCount = 10;
            for (int idx = 0; idx <= retryCount; ++idx)
            {
                if (Analysis.GetConnectionStatus())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Overwrites the configured analysis model name with the default resource name before it
        /// builds a new AnalysisModel with that name. Later reads of AnalysisModelName,
        /// ReadTeklaData included, therefore use the default name.
        /// </summary>
        protected TsAnalysis.AnalysisModel GetAnalysisModel()
        {
            ExchangeSettings.AnalysisModelName = ResourcesRes.Default_Analysis_Model_Name;
            AnalysisModel = new TsAnalysis.AnalysisModel
            {
                AnalysisModelName = ExchangeSettings.AnalysisModelName
            };
            return AnalysisModel;
        }

        protected void SelectAnalyticalModel()
        {
            TsAnalysis.AnalysisModel analModel = GetAnalysisModel();
            analModel.Select();
        }
        /// <summary>
        /// The clears come first, so a failed read never mixes old and new objects.
        /// </summary>
        protected void ReadTeklaData()
        {
            // Cleanup existing data before reading the model.
            Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.Clear();
            TeklaAnalysis.Instance.Clear();

            try
            {
                NotificationService.Notify(new ProgressInfoArgs(-1, ResourcesRes.Status_Reading_Tekla_Model));
                Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.GetObjects();

                NotificationService.Notify(new ProgressInfoArgs(-1, ResourcesRes.Status_Reading_Tekla_Analysis_Model));
                TeklaAnalysis.Instance.EnumerateAll(ExchangeSettings.AnalysisModelName);
            }
            catch (Exception ex)
            {
                // Interop exceptions report their inner exception; any other exception is reported
                // as is. The caches may be left partly filled.
                if (ex is TeklaStructuresInteropException)
                    StatusReporter.ReportError(((TeklaStructuresInteropException)ex).Exception.ToString());
                else
                    StatusReporter.ReportError(ex.ToString());
            }
        }

        /// <summary>
        /// A null part counts as success, because ?. skips Modify. Exceptions are logged, not
        /// reported, and give false. The return value of Modify itself is not checked.
        /// </summary>
        protected bool ModifyPart(TsAnalysis.AnalysisPart part)
        {
            try
            {
                part?.Modify();
                return true;
            }
            catch (Exception ex)
            {
                StatusReporter.LogError(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Unlike ModifyPart, this has no null guard, so a null node raises an exception that is
        /// logged and gives false.
        /// </summary>
        protected bool ModifyNode(TsAnalysis.AnalysisNode node)
        {
            try
            {
                node.Modify();
                return true;
            }
            catch (Exception ex)
            {
                StatusReporter.LogError(ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// An empty partType falls back to the runtime type name for the message. Delete's boolean
        /// result picks the success or failure status text, and no exception handling is done here.
        /// </summary>
        protected void DeletePart(TsModel.Part part, string partType = "")
        {
            // To print correct type name.
            string prtType = string.IsNullOrEmpty(partType) ? part.GetType().Name : partType;
            StatusReporter.ReportStatus(part.Delete()
                ? string.Format(ResourcesRes.Part_Deleted, prtType, part.Name)
                : string.Format(ResourcesRes.Part_Deletion_Failed, prtType, part.Name));
        }

        /// <summary>
        /// Boolean parts are named after their operative part in the status text.
        /// </summary>
        protected void DeletePart(TsModel.BooleanPart part, string partType = "")
        {
            // To print correct type name.
            string prtType = string.IsNullOrEmpty(partType) ? part.GetType().Name : partType;
            StatusReporter.ReportStatus(part.Delete()
                ? string.Format(ResourcesRes.Part_Deleted, prtType, part.OperativePart.Name)
                : string.Format(ResourcesRes.Part_Deletion_Failed, prtType, part.OperativePart.Name));
        }

        /// <summary>
        /// Matching goes by member name against BeamNamesDictionary, so two beams sharing a name
        /// resolve to the first one.
        /// </summary>
        protected TsModel.Beam FindParent(Project project, Node node)
        {
            // Find beam from model having specified node as its start or end node.
            Member parentBeam = project.Members.FirstOrDefaultWithCondition(member => member.StartNode.Equals(node) || member.EndNode.Equals(node));
            // Only the first member touching the node is used. A member whose name has no beam
            // gives null, and so does a model with no beams, where the dictionary itself is null.
            if (parentBeam == null || BeamNamesDictionary == null || !BeamNamesDictionary.ContainsKey(parentBeam.Name)) return null;
            return BeamNamesDictionary[parentBeam.Name];
        }

        protected TsModel.Beam FindParent(Member parentMember)
        {
            // Find beam from model corresponding to specified parent member.
            if (parentMember == null || BeamNamesDictionary == null || !BeamNamesDictionary.ContainsKey(parentMember.Name)) return null;
            return BeamNamesDictionary[parentMember.Name];
        }

        protected TsModel.Beam FindParent(string memberName)
        {
            // Find beam from model corresponding to specified parent member.
            if (BeamNamesDictionary == null || !BeamNamesDictionary.ContainsKey(memberName)) return null;
            return BeamNamesDictionary[memberName];
        }

        /// <summary>
        /// A node exactly on the point is found by key. Otherwise the first node within 0.01 on
        /// each axis is taken. For example, a node at (1000.005, 0, 0) matches the point (1000, 0,
        /// 0) because 0.005 &lt; 0.01. The result is null when no node is that close. Each call
        /// rebuilds the whole node dictionary.
        /// </summary>
        protected TsAnalysis.AnalysisNode GetAnalysisNode(Point point)
        {
            Dictionary<Point, TsAnalysis.AnalysisNode> dictNodes = GetAnalysisNodesDictionary();
            TsAnalysis.AnalysisNode analysisNode = dictNodes.ContainsKey(point) ? dictNodes[point] : null;
            // Node we're looking for wasn't found - try to search by comparing points with small tolerance (10 mm).
            if (analysisNode == null)
            {
                analysisNode = dictNodes.Values.FirstOrDefault(x => Math.Abs(x.Position.X - point.X) < 0.01
                    && Math.Abs(x.Position.Y - point.Y) < 0.01 && Math.Abs(x.Position.Z - point.Z) < 0.01);
            }
            return analysisNode;
        }

        /// <summary>
        /// Depth offset and contour are compared with a tolerance, while material and profile
        /// strings must match exactly. Each mismatch adds its label in the order thickness,
        /// materials, alignment, geometry, with a null resource added as an empty string. The
        /// result is true only when all four checks match. A profile mismatch is reported as a
        /// thickness change.
        /// </summary>
        protected bool CompareSlabs(Member2d member, TsModel.ContourPlate tEntity, string profileString, TsModel.Position.DepthEnum positionDepth, double ecc, List<TsPoint> nodes,
            List<string> modifications)
        {
            bool sameMat = tEntity.Material.MaterialString.Equals(member.Material.Name);
            bool sameProfile = tEntity.Profile.ProfileString.Equals(profileString);

            bool samePosition = (tEntity.Position.Depth == positionDepth &&
                                 Math.Abs(tEntity.Position.DepthOffset - ecc) < 0.0001);
            bool sameContour = PositionConverters.ComparePoints(nodes,
                tEntity.Contour.ContourPoints.Cast<TsPoint>().ToList());

            if (!sameProfile) modifications.Add(ResourcesRes.Thickness??"");
            if (!sameMat) modifications.Add(ResourcesRes.Materials??"");
            if (!samePosition) modifications.Add(ResourcesRes.Alignment??"");
            if (!sameContour) modifications.Add(ResourcesRes.Geometry??"");
            return sameMat && sameProfile && samePosition && sameContour;
        }

        /// <summary>
        /// Alignment here needs the same plane, a FRONT depth and a plane offset within 0.0001 of
        /// ecc. The result also requires rotation TOP and a near-zero rotation offset. When either
        /// of those differs, the method returns false without adding a label.
        /// </summary>
        protected bool CompareWalls(Member2d member, TsModel.Beam tEntity, string profileString, TsModel.Position.PlaneEnum positionPlane, double ecc,
            TsPoint tEntityStartPoint, TsPoint tEntityEndPoint, List<string> modifications)
        {
            bool sameMat = tEntity.Material.MaterialString.Equals(member.Material.Name);
            bool sameProfile = tEntity.Profile.ProfileString.Equals(profileString);
            bool samePosition = (tEntity.Position.Plane == positionPlane && tEntity.Position.Depth == TsModel.Position.DepthEnum.FRONT &&
                                 Math.Abs(tEntity.Position.PlaneOffset - ecc) < 0.0001);
            bool sameGeometry = (PositionConverters.IsIdentical(tEntity.StartPoint, tEntityStartPoint) && PositionConverters.IsIdentical(tEntity.EndPoint, tEntityEndPoint));

            if (!sameProfile) modifications.Add(ResourcesRes.Thickness??"");
            if (!sameMat) modifications.Add(ResourcesRes.Materials??"");
            if (!samePosition) modifications.Add(ResourcesRes.Alignment??"");
            if (!sameGeometry) modifications.Add(ResourcesRes.Geometry??"");
            return sameMat && sameProfile 
                && tEntity.Position.Rotation == TsModel.Position.RotationEnum.TOP
                && Math.Abs(tEntity.Position.RotationOffset) < 0.0001
                && samePosition && sameGeometry;
        }

        /// <summary>
        /// plane and depth are compared with the enum values cast to int, and ey and ez are
        /// compared with the plane and depth offsets. Rotation is not checked here; IsRotationEqual
        /// handles it separately.
        /// </summary>
        protected bool CompareBeams(Member member, TsModel.Part tEntity, int plane, int depth, double ey, double ez, List<string> modifications)
        {
            bool sameProfile = tEntity.Profile.ProfileString.Equals(member.CrossSection.BIMSectionName);
            bool sameMat = tEntity.Material.MaterialString.Equals(member.CrossSection.Material.Name);
            bool samePosition = ((int)tEntity.Position.Plane == plane && (int)tEntity.Position.Depth == depth &&
                                 Math.Abs(tEntity.Position.PlaneOffset - ey) < 0.0001 && Math.Abs(tEntity.Position.DepthOffset - ez) < 0.0001);

            if (!sameProfile) modifications.Add(ResourcesRes.CrossSection??"");
            if (!sameMat) modifications.Add(ResourcesRes.Materials??"");
            if (!samePosition) modifications.Add(ResourcesRes.Alignment??"");

            return sameMat && sameProfile && samePosition;
        }

        /// <summary>
        /// When the offset is a multiple of 90 (within 0.01), the rotation enum shifts one step, +1
        /// for reversed nodes and -1 otherwise, and wraps within 0 to 3. For example, 0 becomes 3
        /// when not reversed, and 3 becomes 0 when reversed. The offset is then dropped to 0. The
        /// expected angle is reduced modulo 2π. The existing entity's offset is converted from
        /// degrees to radians and accepted either added to or subtracted from its base angle.
        /// </summary>
        protected bool IsRotationEqual(Member member, TsModel.Part tEntity, TsModel.Position.RotationEnum rotation, double rotationOffset, List<string> modifications)
        {
            if (Math.Abs(rotationOffset % 90) < 0.01)
            {
                // Reversed node beam profiles
                int num = member.ShouldReverseNodes() ? (int)rotation + 1 : (int)rotation - 1;

                if (num < 0) num = 3;
                num = num % 4;
                rotation = (TsModel.Position.RotationEnum)num;
                rotationOffset = 0;
            }

            const double twoPi = 2 * Math.PI;
            double newValue = RotationValueConverter.GetRotationValue(member, rotation, rotationOffset, member.CrossSection.ProfileShape) % twoPi;
            double baseValue = RotationValueConverter.GetBaseRotationValue(member, tEntity.Position.Rotation, member.CrossSection.ProfileShape);
            double rotOffsetRadians = tEntity.Position.RotationOffset * Math.PI / 180;
            bool rotationFlagEqual = Math.Abs((baseValue - rotOffsetRadians) % twoPi - newValue) < 0.0001 ||
                                     Math.Abs((baseValue + rotOffsetRadians) % twoPi - newValue) < 0.0001;

            if (!rotationFlagEqual) modifications.Add(ResourcesRes.Rotation??"");
            return rotationFlagEqual;
        }

        /// <summary>
        /// Both arrays are compared element by element in order, so the same flags in a different
        /// order count as different.
        /// </summary>
        protected bool CompareAnalysisNodalSupports(TsAnalysis.AnalysisSupport newSupport, TsAnalysis.AnalysisSupport existingSupport)
        {
            bool sameSupport = newSupport.Support.ToList().SequenceEqual(existingSupport.Support.ToList());
            bool sameSpring = newSupport.Spring.ToList().SequenceEqual(existingSupport.Spring.ToList());
            return sameSupport && sameSpring;
        }

        /// <summary>
        /// Also order-sensitive, and connectivity and spring must both match.
        /// </summary>
        protected bool CompareEndConditions(TsAnalysis.AnalysisConnectivity newConnectivity, TsAnalysis.AnalysisConnectivity existingConnectivity)
        {
            bool sameConn = newConnectivity.Connectivity.SequenceEqual(existingConnectivity.Connectivity);
            bool sameSpring = newConnectivity.Spring.SequenceEqual(existingConnectivity.Spring);
            return sameConn && sameSpring;
        }

        /// <summary>
        /// Joins labels as a phrase. For example, ["Materials", "Alignment", "Geometry"] becomes
        /// "Materials, alignment and geometry", with the localized And resource as the word before
        /// the last item. Only the first item keeps its case. An empty list gives an empty string,
        /// and a single item is returned unchanged.
        /// </summary>
        protected string GetStringForModifications(List<string> modifications)
        {
            var builder = new StringBuilder();

            for (int idx = 0; idx < modifications.Count; idx++)
            {
                string mod = modifications[idx];
                if (idx != 0) mod = mod.ToLowerInvariant();

                // Add commas and "and" sequenctially.
                if (idx > 0 && idx != modifications.Count - 1)
                    builder.Append(", ");
                else if (idx > 0 && idx == modifications.Count - 1) // Last item.
                    builder.Append(" " + ResourcesRes.And + " ");

                builder.Append(mod);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Gives the total number of work units the builder will process.
        /// </summary>
        public abstract long GetWorkUnits();

        public abstract void Start();

        /// <summary>
        /// Receives the running count and the total, the same pair that NotifyProgress turns into a
        /// percentage.
        /// </summary>
        public abstract void Build(long currentlyProcessed, long totalUnits);

        public abstract void Commit();

        /// <summary>
        /// Only stores the dependencies. The Tekla model and analysis connections are opened later
        /// by CreateModel and CreateAnalysisModel.
        /// </summary>
        protected TeklaBuilderBase(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
        {
            ComponentProvider = componentProvider;
            Project = project;
            Synchronization = synchronization;
        }
        /// <summary>
        /// Treats a beam as reversed when its start is beyond its end in X or in Y. For example, a
        /// start at (5, 0) and an end at (0, 10) is reversed through X even though Y increases. Z
        /// is ignored.
        /// </summary>
        protected bool IsReveredBeam(TsModel.Beam geo)
        {
            return geo.StartPoint.X > geo.EndPoint.X ||
                    geo.StartPoint.Y > geo.EndPoint.Y;
        }
    }
}
