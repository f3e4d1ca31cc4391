namespace Ralnelix.Tek.Core.Builders.Tekla
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Core.Utilities;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Utilities;

    using global::Tekla.Structures.Geometry3d;
    using global::Tekla.Structures.Model;

    using Point = global::Tekla.Structures.Geometry3d.Point;

    /// <summary>
    /// Class for building longitudinal reinforcement and shear links applied to a particle beam/prestressed element.
    /// </summary>
    public class TekPradsBuilder : TeklaBuilderBase
    {
        #region Fields

        /// <summary>
        /// TeklaModel collection of beams objects.
        /// </summary>
        private TekObjectCollection<Beam> _beamsCollection;

        /// <summary>
        /// TeklaModel hosts of reinforcements.
        /// </summary>
        private Dictionary<string, Reinforcement> _rebarHostsDictionary;
        #endregion Fields

        #region Constructors

        public TekPradsBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        #endregion Constructors

        #region Public methods

        public override long GetWorkUnits()
        {
            return Project.PracticalReinforcements.Count;
        }

        /// <summary>
        /// Gets Reinforcements from TeklaModel.
        /// <remarks>Rebar group is the inheritance of reinforcement, therefore, we get the elements in the form of reinforcement</remarks>
        /// </summary>
        public override void Start()
        {
            // The beam collection is created fresh on each start, so beam lookup reflects the
            // model state at that point.
            this._beamsCollection = new TekObjectCollection<Beam>(StatusReporter);
            this.CreateModel();
        }

        /// <summary>
        /// Builds a list of Practical Reinforcements in Project
        /// <para>Data: TeklaModel reinforcement objects required to Import/Update in TeklaModel.</para>
        /// </summary>
        /// <param name="currentlyProcessed"></param>
        /// <param name="totalUnits"></param>
        public override void Build(long currentlyProcessed, long totalUnits)
        {
            if (this.ExchangeSettings.IgnoreReinforcements)
            {
                // When reinforcement is ignored, progress still jumps by this builder's full
                // work-unit count so the overall total stays consistent.
                NotifyProgress(currentlyProcessed + this.GetWorkUnits(), totalUnits, Resources.Resources.Status_Creating_Tekla_Reinforcmeents);
                return;
            }

            Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.Clear();
            // Builds a GUID-to-reinforcement map of existing rebar groups and single rebars.
            // Duplicate GUIDs would make ToDictionary throw.
            _rebarHostsDictionary = ModelObjects.Where(
                x => x.Name.Equals(typeof(RebarGroup).Name) || x.Name.Equals(typeof(SingleRebar).Name))
                .SelectMany(y => y.ModelObjects.Select(t => t.TeklaItem as Reinforcement))
                .ToDictionary(t => t.Identifier.GUID.ToString(), t => t);

            var oldObjectIds = Synchronization.GetOldObjects<PradDetail>().Select(x => x.Guid).ToArray();

            // Deleting applied reinforcements if any are already exists and also practical reinforcements are resent from TORTETRA.
            if (oldObjectIds.Length != 0 && _rebarHostsDictionary.Count > 0
                && Project.PracticalReinforcements.Any())
            {
                this.StatusReporter.ReportWarning(Resources.Resources.DeletingReinforcements);
                this.DeleteReinforcements(oldObjectIds);
            }

            BuildPracticalReinforcements(currentlyProcessed, totalUnits);
        }

        /// <summary>
        /// Commits the changes made to the TeklaModel.
        /// </summary>
        public override void Commit()
        {
            this.TeklaModel.CommitChanges();
        }

        /// <summary>
        /// Builds PRADS in TeklaModel
        /// </summary>
        /// <param name="currentProgress">current progress initialized for creating tekla reinforcements.</param>
        /// <param name="totalUnits">maximum progress reference for create count.</param>
        private void BuildPracticalReinforcements(long currentProgress, long totalUnits)
        {
            foreach (var reinf in Project.PracticalReinforcements.Values.Cast<PracticalReinforcement>())
            {
                // Notify the progress.
                this.NotifyProgress(currentProgress++, totalUnits, Resources.Resources.Status_Creating_Tekla_Reinforcmeents);

                // Checking if any similar beam already exists in the current TeklaModel. if present, understand the similar beam and proceed with insert of reinforcements.
                Beam hostBeam = this._beamsCollection.Get().FirstOrDefault(x => reinf.Allocation != null && x.Name.Equals(reinf.Allocation.Name));

                // Try to find the allocated element from the Project.
                var allocatedMember = Project.Members.Values.FirstOrDefault(x => reinf.Allocation != null && x.Name.Equals(reinf.Allocation.Name, StringComparison.OrdinalIgnoreCase));

                // Perform further (inside if) only if both, hostBeam and the practical reinforcement member exists
                if (this.IsMemberValidForReinforcement1D(hostBeam, allocatedMember, reinf))
                {
                    var combinedParts = new List<Reinforcement>();
                    combinedParts.AddRange(BuildLongitudinalLayers(reinf, hostBeam, allocatedMember));
                    combinedParts.AddRange(BuildShearLayers(reinf, hostBeam, allocatedMember));

                    // Synchronizing only if any of all units are loaded.
                    if (combinedParts.Any())
                    {
                        // Each inserted part is recorded against the host beam GUID. These records
                        // are what GetOldObjects returns on the next import for deletion.
                        combinedParts.ForEach(x => this.Synchronization.AddPradDetail(x.Identifier.GUID.ToString(), allocatedMember, hostBeam.Identifier.GUID.ToString()));
                        this.Synchronization.AddPradMemberDetail(hostBeam.Identifier.GUID.ToString(), allocatedMember, reinf);
                    }
                }
            }
        }

        /// <summary>
        /// A method to create tekla stirrups for shear links.
        /// </summary>
        /// <param name="reinf">TORTETRA Practical reinforcement detail.</param>
        /// <param name="beam">Tekla beam object where the reinforcement will be assigned.</param>
        /// <param name="member">TORTETRA Member object to retrieve cross section properties.</param>
        private List<Reinforcement> BuildShearLayers(PracticalReinforcement reinf, Beam beam, Member member)
        {
            List<Reinforcement> reinforcements = new List<Reinforcement>();

            // Create shear links
            foreach (var shearLayer in reinf.ShearLayers)
            {
                var rebarGroups = CreateStirrups(reinf.Name, shearLayer, beam, member);

                // Add Shear links in TeklaModel.
                if (rebarGroups.Any() && rebarGroups.All(this.InsertRebarGroup))
                {
                    this.StatusReporter.ReportStatus(string.Format(Resources.Resources.Prad_Inserted,
                        Resources.Resources.Shear_Layer,
                        reinf.Name));
                    NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Shear_Layer, true));

                    reinforcements.AddRange(rebarGroups);
                }
                else if (!rebarGroups.Any())
                {
                    // Notify a warning if Shear links are failed to insert.
                    this.StatusReporter.ReportWarning(string.Format(
                        Resources.Resources.Prad_Ignored,
                        Resources.Resources.Shear_Layer,
                        reinf.Name));
                    NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Shear_Layer));
                }
                else
                {
                    // Notify an error message if Shear links are failed to insert.
                    this.StatusReporter.ReportError(string.Format(
                        Resources.Resources.Prad_Insert_Failed,
                        Resources.Resources.Shear_Layer,
                        reinf.Name));
                    NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Shear_Layer, false));
                }
            }

            return reinforcements;
        }

        /// <summary>
        /// Returns a list of reinforcements from longitudinal reinforcement bar layers of a given member.
        /// </summary>
        /// <param name="reinf">TORTETRA Practical reinforcement detail.</param>
        /// <param name="beam">Tekla beam object where the reinforcement will be assigned.</param>
        /// <param name="member">TORTETRA Member object to retrieve cross section properties.</param>
        /// <returns>Returns list of Rebar Group(s)</returns>
        private List<Reinforcement> BuildLongitudinalLayers(PracticalReinforcement reinf, Beam beam, Member member)
        {
            List<Reinforcement> reinforcements = new List<Reinforcement>();
            foreach (var layer in reinf.ReinfBarLayers)
            {
                // If it is a Single rebar create a single rebar
                if (layer.NoOfBars == 1)
                {
                    var singleRebars = this.CreateSingleBars(reinf.Name, layer, beam, member);

                    // Add Single bar rebars in TeklaModel.
                    if (singleRebars != null && singleRebars.Any() && singleRebars.All(this.InsertSingleRebar))
                    {
                        this.StatusReporter.ReportStatus(string.Format(
                            Resources.Resources.Prad_Inserted,
                            Resources.Resources.Longitudinal_Layer,
                            reinf.Name));
                        NotificationService.Notify(new ImportNotificationArgs(
                            Resources.Resources.Longitudinal_Layer,
                            true));

                        reinforcements.AddRange(singleRebars);
                    }
                    else if (singleRebars == null)
                    {
                        // Notify a warning if Rebars have some unsupported data.
                        this.StatusReporter.ReportWarning(string.Format(
                            Resources.Resources.Prad_Ignored,
                            Resources.Resources.Longitudinal_Layer,
                            reinf.Name));
                        NotificationService.Notify(new ImportNotificationArgs(
                            Resources.Resources.Longitudinal_Layer));
                    }
                    else
                    {
                        // Notify an error message if Rebar Groups are failed to insert.
                        this.StatusReporter.ReportError(string.Format(
                            Resources.Resources.Prad_Insert_Failed,
                            Resources.Resources.Longitudinal_Layer,
                            reinf.Name));
                        NotificationService.Notify(new ImportNotificationArgs(
                            Resources.Resources.Longitudinal_Layer,
                            false));
                    }
                }
                else if (layer.EdgeCornerType == EdgeCornerType.RightUp && member.CrossSection.ProfileShape == ProfileShape.I && layer.NoOfBars > 1)
                {
                    var rebarGroupListForTShape = this.CreateLongitudinalReinforcementGroupForTShape(reinf.Name, layer, beam, member);

                    // A null list means the section was circular or oval, or creation threw. The
                    // helper call with null then reports it as ignored.
                    if (rebarGroupListForTShape == null)
                    {
                        this.IsRebarGroupInserted(null, reinf.Name);
                        continue;
                    }

                    foreach (var rebarGroup in rebarGroupListForTShape)
                    {
                        // Add Longitudinal rebars in TeklaModel.
                        if (this.IsRebarGroupInserted(rebarGroup, reinf.Name))
                        {
                            reinforcements.Add(rebarGroup);
                        }
                    }
                }
                else
                {
                    var rebarGroup = this.CreateLongitudinalReinforcement(reinf.Name, layer, beam, member);

                    // Add Longitudinal rebars in TeklaModel.
                    if (this.IsRebarGroupInserted(rebarGroup, reinf.Name))
                    {
                        reinforcements.Add(rebarGroup);
                    }
                }
            }

            return reinforcements;
        }

        #endregion

        #region Private methods

        #region Building Rebars

        /// <summary>
        /// Validates the insertion of rebarGroup in tekla model.
        /// </summary>
        /// <param name="rebarGroup">The rebar group.</param>
        /// <param name="reinforcementName">Name of the reinforcement.</param>
        /// <returns><c>true</c> if validation succeeded, <c>false</c> otherwise.</returns>
        private bool IsRebarGroupInserted(RebarGroup rebarGroup, string reinforcementName)
        {
            // Outcomes: inserted gives success, null gives an ignored warning, and a failed insert
            // gives an error.
            if (rebarGroup != null && this.InsertRebarGroup(rebarGroup))
            {
                // Notify a success message if Rebar Groups are inserted successfully.
                this.StatusReporter.ReportStatus(string.Format(
                    Resources.Resources.Prad_Inserted,
                    Resources.Resources.Longitudinal_Layer,
                    reinforcementName));
                NotificationService.Notify(new ImportNotificationArgs(
                    Resources.Resources.Longitudinal_Layer,
                    true));

                return true;
            }

            if (rebarGroup == null)
            {
                this.StatusReporter.ReportWarning(string.Format(
                    Resources.Resources.Prad_Ignored,
                    Resources.Resources.Longitudinal_Layer,
                    reinforcementName));
                NotificationService.Notify(new ImportNotificationArgs(
                    Resources.Resources.Longitudinal_Layer));
            }
            else
            {
                // Notify an error message if Rebar Groups are failed to insert.
                this.StatusReporter.ReportError(string.Format(
                    Resources.Resources.Prad_Insert_Failed,
                    Resources.Resources.Longitudinal_Layer,
                    reinforcementName));
                NotificationService.Notify(new ImportNotificationArgs(
                    Resources.Resources.Longitudinal_Layer,
                    false));
            }

            return false;
        }

        /// <summary>
        /// Creates longitudinal reinforcement layer for TShape.
        /// </summary>
        /// <param name="pradName">Name of the reinforcement name defined in TORTETRA.</param>
        /// <param name="reinf">Reinforcement bar layer created with start and end points.</param>
        /// <param name="beam">Host of reinforcement (Beam in Tekla).</param>
        /// <param name="member">Host member of beam/IPE (Member in Tekla).</param>
        /// <returns>returns a list of Rebar group reinforcements</returns>
        private List<RebarGroup> CreateLongitudinalReinforcementGroupForTShape(string pradName, ReinfBarLayer reinf, Beam beam, Member member)
        {
            try
            {
                var crossSection = member.CrossSection;
                // Circular and oval sections are skipped and reported as ignored by the caller.
                if (crossSection.ProfileShape == ProfileShape.Circular || crossSection.FEMSectionName.Equals("Oval", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                var i = 1;
                var rebarGroupList = this.CreateRebarGroupForTShapeLongBars(reinf, beam, member);
                foreach (var rebarGroup in rebarGroupList)
                {
                    rebarGroup.Father = beam;
                    // Names carry a 1-based suffix per group, for example "P1#L1-1" and "P1#L1-2".
                    // This keeps names unique for the delete-by-name in InsertRebarGroup.
                    rebarGroup.Name = pradName + "#" + reinf.Name + "-" + i;
                    rebarGroup.Class = 3;
                    rebarGroup.Size = (MetricConverters.ToTeklaLength(reinf.Diameter).ToString(CultureInfo.InvariantCulture) ?? "6");
                    rebarGroup.NumberingSeries.StartNumber = 0;
                    rebarGroup.NumberingSeries.Prefix = "LONG";
                    rebarGroup.Grade = reinf.Material?.Name ?? "B500B";
                    rebarGroup.RadiusValues.Add(30.0);
                    rebarGroup.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_FIRST;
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

                    i++;
                }

                return rebarGroupList;
            }
            catch (Exception exception)
            {
                this.StatusReporter.LogError(exception.ToString());
            }

            return null;
        }

        /// <summary>
        /// Creates rebar group for long bars for T-Section
        /// </summary>
        /// <param name="reinf">practical reinforcement detail from TORTETRA.</param>
        /// <param name="beam">LinearObject in Tekla.</param>
        /// <param name="member">TORTETRA member object of the component.</param>
        /// <returns>Returns a rebar group of long bar(s)</returns>
        private List<RebarGroup> CreateRebarGroupForTShapeLongBars(ReinfBarLayer reinf, Beam beam, Member member)
        {
            var points = this.GetPoints(reinf.PointArr, beam, member);
            var rebarGroupList = new List<RebarGroup>();

            var crossSection = member.CrossSection;

            var webWidth = MetricConverters.ToTeklaLength(Convert.ToDouble(crossSection.Parameters["sh"].ParameterValue));

            // ReSharper disable StringLiteralTypo
            var flangeWidth = (MetricConverters.ToTeklaLength(Convert.ToDouble(crossSection.Parameters["B"].ParameterValue)) - webWidth) / 2d;

            var originalElemntHeight = PositionConverters.FindDistance(beam.StartPoint, beam.EndPoint);

            var positionVector = beam.EndPoint - beam.StartPoint;
            var normalizeVector = new Point(positionVector.X / originalElemntHeight, positionVector.Y / originalElemntHeight, positionVector.Z / originalElemntHeight);
            // EndPos is used as the bar length along the member axis, measured from the section
            // plane.
            double startHorizontalToVerticalDistance = MetricConverters.ToTeklaLength(reinf.EndPos);

            // Create the First layer rebar with all the details.
            if (reinf.NoOfBars <= 5)
            {
                var sPointFirst = points[0].Key;
                var ePointFirst = points[points.Count - 1].Key;
                var distance = PositionConverters.FindDistance(ePointFirst, sPointFirst);
                var disDir = new Point(ePointFirst.X - sPointFirst.X, ePointFirst.Y - sPointFirst.Y, ePointFirst.Z - sPointFirst.Z);
                var sPoint1 = new Point(sPointFirst.X + (normalizeVector.X * startHorizontalToVerticalDistance), sPointFirst.Y + (normalizeVector.Y * startHorizontalToVerticalDistance), sPointFirst.Z + (normalizeVector.Z * startHorizontalToVerticalDistance));

                var rebarGrp1 = this.CreateRebarGroup(sPointFirst, sPoint1, disDir, 2, distance);
                rebarGroupList.Add(rebarGrp1);

                // If we have 3 bars in the layer .
                if (reinf.NoOfBars == 3)
                {
                    sPointFirst = points[0].Key;
                    ePointFirst = points[1].Key;
                    distance = PositionConverters.FindDistance(ePointFirst, sPointFirst);
                    disDir = new Point(ePointFirst.X - sPointFirst.X, ePointFirst.Y - sPointFirst.Y, ePointFirst.Z - sPointFirst.Z);
                    sPoint1 = new Point(sPointFirst.X + (normalizeVector.X * startHorizontalToVerticalDistance), sPointFirst.Y + (normalizeVector.Y * startHorizontalToVerticalDistance), sPointFirst.Z + (normalizeVector.Z * startHorizontalToVerticalDistance));

                    rebarGrp1 = this.CreateRebarGroup(sPointFirst, sPoint1, disDir, 2, distance);
                    rebarGroupList.Add(rebarGrp1);
                }
            }

            // Create the first and last singular points of both flanges.
            foreach (var list in this.GetRebarPointCollection(points, flangeWidth))
            {
                // A part with one point or none cannot form a group of two or more bars, so it is
                // skipped.
                if (list.Count <= 1)
                {
                    continue;
                }

                var sPoint = list[0].Key;
                var ePoint = list[1].Key;
                var distance = PositionConverters.FindDistance(ePoint, sPoint);
                var disDir = new Point(ePoint.X - sPoint.X, ePoint.Y - sPoint.Y, ePoint.Z - sPoint.Z);
                var sPoint2 = new Point(sPoint.X + (normalizeVector.X * startHorizontalToVerticalDistance), sPoint.Y + (normalizeVector.Y * startHorizontalToVerticalDistance), sPoint.Z + (normalizeVector.Z * startHorizontalToVerticalDistance));
                var rebarGrp = this.CreateRebarGroup(sPoint, sPoint2, disDir, list.Count, distance);
                rebarGroupList.Add(rebarGrp);
            }

            return rebarGroupList;
        }

        /// <summary>
        /// Creates rebar group from a given set of features passed in
        /// </summary>
        /// <param name="startPoint">Start point</param>
        /// <param name="endPoint">End point</param>
        /// <param name="normal">Normal (x2-x1, y2-y1, y2-y1)</param>
        /// <param name="barcount">number of bar elements to be created in this group</param>
        /// <param name="spacing">spacing between the bar elements in this group</param>
        /// <returns>Returns a Rebar group</returns>
        private RebarGroup CreateRebarGroup(Point startPoint, Point endPoint, Point normal, int barcount, double spacing)
        {
            var rebarGroup = new RebarGroup();
            var pol = new List<Polygon>();

            var firstPoly = new Polygon();
            firstPoly.Points.Add(startPoint);
            firstPoly.Points.Add(endPoint);

            pol.Add(firstPoly);

            for (var i = 1; i < barcount; i++)
            {
                var poly = new Polygon();
                // Each extra bar is offset by i times the full vector between the first two
                // points, so the spacing equals that vector's length.
                poly.Points.Add(new Point(startPoint.X + i * normal.X, startPoint.Y + i * normal.Y, startPoint.Z + i * normal.Z));
                poly.Points.Add(new Point(endPoint.X + i * normal.X, endPoint.Y + i * normal.Y, endPoint.Z + i * normal.Z));
                pol.Add(poly);
            }

            rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
            rebarGroup.StirrupType = RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_POLYGONAL;
            rebarGroup.Spacings.Add(spacing);
            pol.ForEach(x => rebarGroup.Polygons.Add(x));
            return rebarGroup;
        }

        /// <summary>
        /// Gets the rebar point collection.
        /// </summary>
        /// <param name="rebarPoints">The rebar points.</param>
        /// <param name="flangeLength">Length of the flange.</param>
        /// <returns>Returns a collection of rebar point.</returns>
        private List<List<KeyValuePair<Point, Point>>> GetRebarPointCollection(IReadOnlyList<KeyValuePair<Point, Point>> rebarPoints, double flangeLength)
        {
            var startPoint = rebarPoints[0].Key;
            var endPoint = rebarPoints[rebarPoints.Count - 1].Key;
            double leftFlangeRange, rightFlangeRange;
            var orientationVector = new Point(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y, endPoint.Z - startPoint.Z);
            // The flange range is taken on the first axis the layer changes along. The splitter
            // compares the same axis.
            if (orientationVector.X != 0.0)
            {
                leftFlangeRange = Math.Min(startPoint.X, endPoint.X) + flangeLength;
                rightFlangeRange = Math.Max(startPoint.X, endPoint.X) - flangeLength;
            }
            else if (orientationVector.Y != 0.0)
            {
                leftFlangeRange = Math.Min(startPoint.Y, endPoint.Y) + flangeLength;
                rightFlangeRange = Math.Max(startPoint.Y, endPoint.Y) - flangeLength;
            }
            else
            {
                leftFlangeRange = Math.Min(startPoint.Z, endPoint.Z) + flangeLength;
                rightFlangeRange = Math.Max(startPoint.Z, endPoint.Z) - flangeLength;
            }

            return this.GetSplittedRebarPointCollection(rebarPoints, leftFlangeRange, rightFlangeRange);
        }

        /// <summary>
        /// Returns splitted rebar point collection.
        /// </summary>
        /// <param name="rebarPoints">collection of all the rebar points.</param>
        /// <param name="leftFlangeRange">left side flange with.</param>
        /// <param name="rightFlangeRange">right side flange width</param>
        /// <returns>Returns a list of list of rebar points, splitted as left flange, web and right flange</returns>
        private List<List<KeyValuePair<Point, Point>>> GetSplittedRebarPointCollection(IReadOnlyList<KeyValuePair<Point, Point>> rebarPoints, double leftFlangeRange, double rightFlangeRange)
        {
            var splittedRebarCollection = new List<List<KeyValuePair<Point, Point>>>();
            var firstFlangeRebarPoints = new List<KeyValuePair<Point, Point>>();
            var secondFlangeRebarPoints = new List<KeyValuePair<Point, Point>>();
            var flangeRebarPoints = new List<KeyValuePair<Point, Point>>();
            var webRebarPoints = new List<KeyValuePair<Point, Point>>();
            var tolerance = 0.001;
            var firstKey = rebarPoints[0].Key;
            var lastKey = rebarPoints[rebarPoints.Count - 1].Key;
            Func<Point, double> axisValue = p => firstKey.X != lastKey.X ? p.X : (firstKey.Y != lastKey.Y ? p.Y : p.Z);

            foreach (var point in rebarPoints)
            {
                // If firstFlange
                if (!PositionConverters.IsGreaterOrEqual(axisValue(point.Key), leftFlangeRange, tolerance))
                {
                    firstFlangeRebarPoints.Add(point);
                }
                else if (!PositionConverters.IsLesserOrEqual(axisValue(point.Key), rightFlangeRange, tolerance))
                {
                    secondFlangeRebarPoints.Add(point);
                }
                else
                {
                    flangeRebarPoints.Add(point);
                }
            }

            // The parts are added in the order first, middle, second, which differs from the order
            // in which they were filled.
            splittedRebarCollection.Add(firstFlangeRebarPoints);
            splittedRebarCollection.Add(flangeRebarPoints);
            splittedRebarCollection.Add(secondFlangeRebarPoints);

            return splittedRebarCollection;
        }

        /// <summary>
        /// Checks if the given member / beam is valid for a reinforcement
        /// </summary>
        /// <param name="beam">LinearObject in Tekla.</param>
        /// <param name="member">TORTETRA member object of the component.</param>
        /// <param name="reinf">practical reinforcement detail from TORTETRA.</param>
        /// <returns>Returns <c>True</c> if reinforcement can be created/inserted for a given member</returns>
        private bool IsMemberValidForReinforcement1D(Beam beam, Member member, ProjectObjectBase reinf)
        {
            // ReSharper disable once InvertIf
            if (beam == null || member == null)
            {
                this.StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Ignored, Resources.Resources.Longitudinal_Layer, reinf.Name));
                this.StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Ignored, Resources.Resources.Shear_Layer, reinf.Name));
                NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Longitudinal_Layer));
                NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Shear_Layer));
                return false;
            }

            // ReSharper disable once InvertIf
            if (member.Shape != BeamShapeType.Beam && member.Shape != BeamShapeType.Pillar)
            {
                this.StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Ignored, Resources.Resources.Longitudinal_Layer, reinf.Name));
                this.StatusReporter.ReportWarning(string.Format(Resources.Resources.Prad_Ignored, Resources.Resources.Shear_Layer, reinf.Name));
                NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Longitudinal_Layer));
                NotificationService.Notify(new ImportNotificationArgs(Resources.Resources.Shear_Layer));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts rebar group in tekla.
        /// </summary>
        /// <param name="rebarGroup">The rebar group.</param>
        /// <returns><c>true</c> if rebar group is inserted successfully, <c>false</c> otherwise.</returns>
        private bool InsertRebarGroup(RebarGroup rebarGroup)
        {
            // Any existing groups with the same name are deleted first, so a reimport replaces
            // them rather than duplicating them.
            if (this.ExistingRebarGroups != null && this.ExistingRebarGroups.ContainsKey(rebarGroup.Name))
            {
                var existingRebarGroups = this.ExistingRebarGroups[rebarGroup.Name];
                existingRebarGroups.ToList().ForEach(x => x.Delete());
            }

            return rebarGroup.Insert();
        }

        /// <summary>
        /// Inserts single rebar in tekla.
        /// </summary>
        /// <param name="singleRebar">The rebar group.</param>
        /// <returns><c>true</c> if rebar group is inserted successfully, <c>false</c> otherwise.</returns>
        private bool InsertSingleRebar(SingleRebar singleRebar)
        {
            if (this.ExistingSingleRebars != null && this.ExistingSingleRebars.ContainsKey(singleRebar.Name))
            {
                var existingSingleRebars = this.ExistingSingleRebars[singleRebar.Name];
                existingSingleRebars.ToList().ForEach(x => x.Delete());
            }

            return singleRebar.Insert();
        }

        /// <summary>
        /// Gets the geometry of the longitudinal reinforcement
        /// </summary>
        /// <param name="reinf">The reinforcement.</param>
        /// <param name="rebarPoints">The rebar points.</param>
        /// <param name="beam">The beam.</param>
        /// <returns>Returns the rebar geometry for longitudinal layer.</returns>
        private ReinforcementGeometry GetLongitudinalGeometry(ReinfBarLayer reinf, IReadOnlyList<KeyValuePair<Point, Point>> rebarPoints, Beam beam)
        {
            var noOfBars = reinf.NoOfBars;

            var height = PositionConverters.FindDistance(beam.StartPoint, beam.EndPoint);
            var orientationVector = beam.EndPoint - beam.StartPoint;
            // This is a unit vector along the beam, so EndPos is converted directly into model
            // length along the axis.
            var normalizeVector = new Point(orientationVector.X / height, orientationVector.Y / height, orientationVector.Z / height);
            var startHorizontalToVerticalDistance = MetricConverters.ToTeklaLength(reinf.EndPos);

            var sPoint = rebarPoints[0].Key;
            var sPoint1 = new Point(sPoint.X + (normalizeVector.X * startHorizontalToVerticalDistance), sPoint.Y + (normalizeVector.Y * startHorizontalToVerticalDistance), sPoint.Z + (normalizeVector.Z * startHorizontalToVerticalDistance));

            Point normal;
            double spacing;
            // Spacing and direction come from the first two points. A single bar gets a zero
            // normal and zero spacing.
            if (noOfBars > 1)
            {
                var ePoint = rebarPoints[1].Key;
                spacing = PositionConverters.FindDistance(ePoint, sPoint);
                normal = new Point(ePoint.X - sPoint.X, ePoint.Y - sPoint.Y, ePoint.Z - sPoint.Z);
            }
            else
            {
                normal = new Point(0.0, 0.0, 0.0);
                spacing = 0.0;
            }

            return new ReinforcementGeometry(normal, new List<Point> { sPoint, sPoint1 }, reinf.NoOfBars, spacing);
        }

        /// <summary>
        /// Gets the smallest geometry of the stirrup throughout the points.
        /// </summary>
        /// <param name="beam">The beam.</param>
        /// <param name="spanData">The span data.</param>
        /// <param name="zone">The zone.</param>
        /// <param name="rebarPoints">The rebar points.</param>
        /// <returns>Returns the rebar geometry with least width for a stirrup.</returns>
        private ReinforcementGeometry GetStirrupGeometry(Beam beam, SpanData spanData, Zone zone, List<KeyValuePair<Point, Point>> rebarPoints)
        {
            // Only the first zone (Id 0) adds the span's distance from the beam start. For
            // example, with DistanceFromBegin 1.2 and StartPos 0.5, stirrups start 1.7 along the
            // axis, converted to model length.
            var offsetDistance = MetricConverters.ToTeklaLength((zone.Id == 0 ? spanData.DistanceFromBegin : 0.0) + zone.StartPos);
            
            // The vector along the longitudinal axis of the beam
            var drivingVector = ReinforcementUtils.GetDrivingVector(beam);

            var shortestRebarGeometries = new List<ReinforcementGeometry>();
            var pointsInLine = new List<Point>();
            
            foreach (var rebarPoint in rebarPoints)
            {
                // Keep offsetting the shortest spacing unless we get back to the starting point
                var newStartPoint = ReinforcementUtils.OffsetPoint(rebarPoint.Key, drivingVector, offsetDistance);
                
                // The check runs before the add so the closing point of a stirrup shape is
                // detected. When a point repeats an earlier one, the shape is complete and becomes
                // one geometry.
                var alreadyExists = pointsInLine.Any(x => PositionConverters.IsIdentical(x, newStartPoint));
                pointsInLine.Add(newStartPoint);

                if (!alreadyExists)
                {
                    continue;
                }

                shortestRebarGeometries.Add(new ReinforcementGeometry(drivingVector, pointsInLine, zone.NoOfStirrups, MetricConverters.ToTeklaLength(zone.Spacing)));
                pointsInLine = new List<Point>();
            }

            // Only the first closed shape is used. If no point ever repeats, the result is null
            // and the caller skips this branch.
            return shortestRebarGeometries.FirstOrDefault();
        }

        /// <summary>
        /// Method to get the stirrups for shear layer.
        /// </summary>
        /// <param name="pradName">PRAD name from TORTETRA Engineer.</param>
        /// <param name="shearLayer">The shear layer defined with zones and stirrup branches.</param>
        /// <param name="beam">Host of reinforcement (Beam in Tekla).</param>
        /// <param name="member">Host member of beam/IPE (Member in Tekla).</param>
        /// <returns>returns a list of Rebar groups</returns>
        private List<RebarGroup> CreateStirrups(string pradName, ShearLayer shearLayer, Beam beam, Member member)
        {
            var stirrups = new List<RebarGroup>();
            var incrementalIterator = 0;
            foreach (var spanData in shearLayer.SpansData)
            {
                var zones = spanData.Zones;

                // Zones are re-based in reverse order so positions still start at zero. For
                // example, zones [0–1, 1–4] become 0–3 for the second zone and 3–4 for the first.
                // This changes the zone objects themselves, so the source data is modified.
                if (member.ShouldReverseNodes())
                {
                    double cummulativeLength = 0.0;
                    foreach (var zone in zones.Reverse())
                    {
                        var totalLength = zone.EndPos - zone.StartPos;

                        zone.StartPos = cummulativeLength;
                        zone.EndPos = zone.StartPos + totalLength;

                        cummulativeLength = zone.EndPos;
                    }
                }

                foreach (var zone in zones)
                {
                    foreach (var stirrupBranch in zone.StirrupBranches)
                    {
                        // Only BEAM-type members use the beam point mapping. Every other type,
                        // such as columns, goes through GetPointsForColumn.
                        var rebarPoints = beam.Type == Beam.BeamTypeEnum.BEAM
                            ? this.GetPoints(stirrupBranch.StirrupShapeArr, beam, member)
                            : this.GetPointsForColumn(stirrupBranch.StirrupShapeArr, beam, member);

                        var geometry = this.GetStirrupGeometry(beam, spanData, zone, rebarPoints);
                        if (geometry == null)
                        {
                            continue;
                        }

                        // The iterator advances once per produced geometry and goes into the group
                        // name, keeping stirrup group names distinct within a shear layer.
                        stirrups.AddRange(this.CreateRebarGroups(new[] { geometry }, beam, member, shearLayer, pradName, incrementalIterator++));
                    }
                }
            }

            return stirrups;
        }

        /// <summary>
        /// Method to create rebar groups.
        /// </summary>
        /// <param name="geometries">Gets a list of geometries.</param>
        /// <param name="beam">Host of reinforcement (Beam in Tekla).</param>
        /// <param name="member">Host member of beam/IPE (Member in Tekla).</param>
        /// <param name="reinf">Reinforcement bar layer created with start and end points.</param>
        /// <param name="pradName">Name of PRAD.</param>
        /// <param name="i">iterator.</param>
        /// <returns>returns a list of Rebar group reinforcements</returns>
        private List<RebarGroup> CreateRebarGroups(IEnumerable<ReinforcementGeometry> geometries, Beam beam, Member member, ShearLayer reinf, string pradName, int i)
        {
            var rebarGroupList = new List<RebarGroup>();
            foreach (var rebarGeometry in geometries)
            {
                var points = rebarGeometry.Points;
                if (points.Count == 0)
                {
                    continue;
                }

                var rebarGroup = new RebarGroup();
                var pol1 = new Polygon();
                var pol2 = new Polygon();
                points.ToList().ForEach(p =>
                                        {
                                            // pol1 is the first stirrup and pol2 the last one,
                                            // placed (RebarNumber - 1) × spacing along the normal.
                                            // For example, 5 stirrups at 150 spacing puts pol2 600
                                            // further on.
                                            pol1.Points.Add(ReinforcementUtils.OffsetPoint(p, rebarGeometry.Normal, 0.0 * rebarGeometry.RebarSpacing));
                                            pol2.Points.Add(ReinforcementUtils.OffsetPoint(p, rebarGeometry.Normal, (rebarGeometry.RebarNumber - 1) * rebarGeometry.RebarSpacing));
                                        });
                rebarGroup.Polygons.Add(pol1);
                rebarGroup.Polygons.Add(pol2);
                rebarGroup.RadiusValues.Add(10.0);
                rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
                rebarGroup.Spacings.Add(rebarGeometry.RebarSpacing);
                rebarGroup.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_FIRST;
                rebarGroup.Father = beam;
                rebarGroup.Name = pradName + "#" + reinf.Name + "#" + i;
                rebarGroup.Class = 7;
                rebarGroup.Size = (MetricConverters.ToTeklaLength(reinf.Diameter).ToString(CultureInfo.InvariantCulture) ?? "6");
                rebarGroup.NumberingSeries.StartNumber = 0;
                rebarGroup.NumberingSeries.Prefix = "Group";
                rebarGroup.Grade = reinf.Material?.Name ?? "B500B";

                // Hooks and cover offsets are set only for closed shapes, where the first and last
                // points coincide. Open shapes keep their defaults.
                if (PositionConverters.IsIdentical(points.First(), points.Last()))
                {
                    rebarGroup.StartHook.Shape = member.CrossSection.ProfileShape != ProfileShape.Rectangular ? RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK : RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    rebarGroup.EndHook.Shape = member.CrossSection.ProfileShape != ProfileShape.Rectangular ? RebarHookData.RebarHookShapeEnum.CUSTOM_HOOK : RebarHookData.RebarHookShapeEnum.NO_HOOK;
                    rebarGroup.StartHook.Angle = 90.0;
                    rebarGroup.StartHook.Length = 3.0;
                    rebarGroup.StartHook.Radius = 20.0;
                    rebarGroup.EndHook.Angle = 90.0;
                    rebarGroup.EndHook.Length = 3.0;
                    rebarGroup.EndHook.Radius = 20.0;
                    rebarGroup.StartPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebarGroup.StartPointOffsetValue = 0.0;
                    rebarGroup.EndPointOffsetType = Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_COVER_THICKNESS;
                    rebarGroup.EndPointOffsetValue = 0.0;
                    rebarGroup.FromPlaneOffset = 0.0;
                }

                rebarGroupList.Add(rebarGroup);
            }

            return rebarGroupList;
        }

        private List<SingleRebar> CreateSingleBars(string pradName, ReinfBarLayer reinf, Beam beam, Member member)
        {
            try
            {
                var points = this.GetPoints(reinf.PointArr, beam, member);
                var drivingVector = ReinforcementUtils.GetDrivingVector(beam);
                var startDistance = MetricConverters.ToTeklaLength(reinf.StartPos);
                // The bar runs from StartPos to EndPos along the axis. For example, StartPos 0.2
                // and EndPos 3.2 give a 3.0 bar starting 0.2 in.
                var distance = MetricConverters.ToTeklaLength(reinf.EndPos) - startDistance;

                var i = 0;
                return points.Select(x =>
                {
                    Polygon polygon = new Polygon();
                    var s1 = x.Key;
                    s1 = new Point(s1.X + (drivingVector.X * startDistance), s1.Y + (drivingVector.Y * startDistance), s1.Z + (drivingVector.Z * startDistance));
                    var s2 = new Point(s1.X + (drivingVector.X * distance), s1.Y + (drivingVector.Y * distance), s1.Z + (drivingVector.Z * distance));

                    polygon.Points.Add(s1);
                    polygon.Points.Add(s2);
                    // The counter is passed by ref so each single bar gets the next index in its
                    // name.
                    return CreateSingleRebar(pradName, reinf, beam, ref i, polygon);
                }).ToList();
            }
            catch (Exception exception)
            {
                this.StatusReporter.LogError(exception.ToString());
            }

            return null;
        }

        private static SingleRebar CreateSingleRebar(string pradName, ReinfBarLayer reinf, Beam beam, ref int i, Polygon polygon)
        {
            var singleRebar = new SingleRebar
            {
                Polygon = polygon,
                Father = beam,
                Name = pradName + "#" + (i++) + "#" + reinf.Name,
                Class = 9,
                Size = Convert.ToInt32(MetricConverters.ToTeklaLength(reinf.Diameter)).ToString(CultureInfo.InvariantCulture) ?? "6",
                NumberingSeries =
                    {
                        StartNumber = 0,
                        Prefix = "Single"
                    },
                Grade = reinf.Material?.Name ?? "B500B",
                OnPlaneOffsets = new System.Collections.ArrayList { 0.0 },
                StartHook = { Angle = 90.0, Length = 10.0, Radius = 10.0, Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK },
                EndHook = { Angle = 90.0, Length = 10.0, Radius = 10.0, Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK }
            };

            return singleRebar;
        }

        /// <summary>
        /// Creates the tekla reinforcements for longitudinal distribution of bars
        /// </summary>
        /// <param name="pradName">Name of the association of beam.</param>
        /// <param name="reinf">Longitudinal bar data.</param>
        /// <param name="beam">Host beam where the reinforcement is mould to fit.</param>
        /// <param name="member">TORTETRA Engineer member object to understand the geometry of the reinforcement.</param>
        /// <returns>Returns processed rebar group made available in TeklaModel.</returns>
        private RebarGroup CreateLongitudinalReinforcement(string pradName, ReinfBarLayer reinf, Beam beam, Member member)
        {
            try
            {
                var crossSection = member.CrossSection;

                // ReSharper disable once InvertIf
                if (crossSection.ProfileShape == ProfileShape.Circular || crossSection.FEMSectionName.Equals("Oval", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                var rebarGroup = this.CreateRebarGroupForLongBars(reinf, beam, member);
                rebarGroup.Father = beam;
                rebarGroup.Name = pradName + "#" + reinf.Name;
                rebarGroup.Class = 3;
                var size = MetricConverters.ToTeklaLength(reinf.Diameter);
                rebarGroup.Size = size.ToString(CultureInfo.InvariantCulture) ?? "6";
                rebarGroup.NumberingSeries.StartNumber = 0;
                rebarGroup.NumberingSeries.Prefix = "LONG";
                rebarGroup.Grade = reinf.Material?.Name ?? "B500B";
                rebarGroup.RadiusValues.Add(30.0);
                rebarGroup.ExcludeType = RebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_FIRST;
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
                // ReSharper disable once RedundantJumpStatement
                return rebarGroup;
            }
            catch (Exception exception)
            {
                this.StatusReporter.LogError(exception.ToString());
            }

            return null;
        }

        /// <summary>
        /// Creates a rebar group for long bars to place in the host element.
        /// </summary>
        /// <param name="reinf">Longitudinal bar data.</param>
        /// <param name="beam">Host beam where the reinforcement is mould to fit.</param>
        /// <param name="member">TORTETRA Engineer member object to understand the geometry of the reinforcement.</param>
        /// <returns>Data: Tekla Rebar Group entity.</returns>
        private RebarGroup CreateRebarGroupForLongBars(ReinfBarLayer reinf, Beam beam, Member member)
        {
            var points = this.GetPoints(reinf.PointArr, beam, member);
            var geometry = this.GetLongitudinalGeometry(reinf, points, beam);
            RebarGroup rebarGroup = new RebarGroup();
            List<Polygon> pol = new List<Polygon>();

            // Rectangular layers with more than two points are reduced to the first, middle and
            // last bars. The group then uses an exact count equal to the layer's bar number.
            if (member.CrossSection.ProfileShape == ProfileShape.Rectangular && points.Count > 2)
            {
                var drivingVector = ReinforcementUtils.GetDrivingVector(beam);
                var startHorizontalToVerticalDistance = MetricConverters.ToTeklaLength(reinf.EndPos);

                // The middle index rounds down. For example, 5 points take index 2.
                var singlepoints = new KeyValuePair<Point, Point>[] { points[0], points[points.Count / 2], points[points.Count - 1] };
                foreach (var point in singlepoints)
                {
                    var sPoint = point.Key;
                    var sPoint2 = new Point(sPoint.X + (drivingVector.X * startHorizontalToVerticalDistance), sPoint.Y + (drivingVector.Y * startHorizontalToVerticalDistance), sPoint.Z + (drivingVector.Z * startHorizontalToVerticalDistance));

                    var poly = new Polygon();
                    poly.Points.Add(sPoint);
                    poly.Points.Add(sPoint2);
                    pol.Add(poly);
                }

                rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER;
                rebarGroup.StirrupType = RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_TAPERED_CURVED;
                rebarGroup.Spacings.Add(geometry.RebarNumber);
            }
            else
            {
                Point s = geometry.Points[0];
                Point e = geometry.Points[1];

                Polygon firstPoly = new Polygon();
                firstPoly.Points.Add(s);
                firstPoly.Points.Add(e);

                pol.Add(firstPoly);

                // The other layers repeat the first bar RebarNumber times, each offset by one
                // spacing vector.
                for (int i = 1; i < geometry.RebarNumber; i++)
                {
                    Polygon poly = new Polygon();
                    poly.Points.Add(new Point(geometry.Points[0].X + i * geometry.Normal.X, geometry.Points[0].Y + i * geometry.Normal.Y, geometry.Points[0].Z + i * geometry.Normal.Z));
                    poly.Points.Add(new Point(geometry.Points[1].X + i * geometry.Normal.X, geometry.Points[1].Y + i * geometry.Normal.Y, geometry.Points[1].Z + i * geometry.Normal.Z));
                    pol.Add(poly);
                }

                rebarGroup.SpacingType = RebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE;
                rebarGroup.StirrupType = RebarGroup.RebarGroupStirrupTypeEnum.STIRRUP_TYPE_POLYGONAL;
                rebarGroup.Spacings.Add(geometry.RebarSpacing);
            }

            pol.ForEach(x => rebarGroup.Polygons.Add(x));
            return rebarGroup;
        }

        /// <summary>
        /// Gets start point and end points of rebar reinforcement.
        /// </summary>
        /// <param name="pointArr">array of start and end points of rebar reinforcement.</param>
        /// <param name="beam">Host beam where the reinforcement is mould to fit.</param>
        /// <param name="member">TORTETRA Engineer member object to understand the geometry of the reinforcement.</param>
        /// <returns>Returns List of KeyValuePair of points in format(Start Point, End Point).</returns>
        private List<KeyValuePair<Point, Point>> GetPoints(PointArr[] pointArr, Beam beam, Member member)
        {
            double hAdj, vAdj;
            ReinforcementUtils.LoadAlignmentAdjustmentsForBeam(beam, member, out hAdj, out vAdj);

            // The beam's local system is rotated a quarter turn about its driving vector so that
            // section coordinates land across the member. The lengthwise coordinate is always
            // zero, so every start and end point lies in the plane of the beam's start; callers
            // offset along the beam afterwards.
            var t1 = new TransformationPlane(beam.GetCoordinateSystem());
            var h = ReinforcementUtils.GetDrivingVector(beam);
            var transformation = t1.TransformationMatrixToGlobal * MatrixFactory.Rotate(System.Math.PI / 2.0, new Vector(h.X, h.Y, h.Z));

            var xBeg = pointArr.Select(x => 0.0).ToList();
            // Section X maps to local Y and section Y maps to local Z, each shifted by the
            // alignment adjustment loaded for this beam.
            var yBeg = pointArr.Select(x => x.XBeg + hAdj).ToList();
            var zBeg = pointArr.Select(x => x.YBeg + vAdj).ToList();
            var xEnd = pointArr.Select(x => 0.0).ToList();
            var yEnd = pointArr.Select(x => x.XEnd + hAdj).ToList();
            var zEnd = pointArr.Select(x => x.YEnd + vAdj).ToList();

            // Centering check
            const double Tolerance = 1e-6;
            // Eccentricities are subtracted only when either one exceeds the tolerance. Values
            // within 1e-6 of zero are treated as centred and leave the coordinates unchanged.
            if (PositionConverters.IsGreaterThan(Math.Abs(member.Ey), 0.0, Tolerance)
                || PositionConverters.IsGreaterThan(Math.Abs(member.Ez), 0.0, Tolerance))
            {
                yBeg = yBeg.Select(x => x - member.Ey).ToList();
                yEnd = yEnd.Select(x => x - member.Ey).ToList();
                zBeg = zBeg.Select(x => x - member.Ez).ToList();
                zEnd = zEnd.Select(x => x - member.Ez).ToList();
            }

            // Check if it is L section, if yes, center on is on center of i.e., one third of flange
            this.CheckForLSection(member, ref yBeg, ref yEnd, ref zBeg, ref zEnd);

            // Center positions
            ReinforcementUtils.CentroidAdjustments(beam, member, ref xBeg, ref xEnd, ref yBeg, ref yEnd, ref zBeg, ref zEnd);

            // Add start and end points
            return xBeg.Select((x1, i) => new { i, p = new Point(MetricConverters.ToTeklaLength(xBeg[i]), MetricConverters.ToTeklaLength(yBeg[i]), MetricConverters.ToTeklaLength(zBeg[i])) })
                .Select(a => new { a, p = new Point(MetricConverters.ToTeklaLength(xEnd[a.i]), MetricConverters.ToTeklaLength(yEnd[a.i]), MetricConverters.ToTeklaLength(zEnd[a.i])) })
                .Select(a => new KeyValuePair<Point, Point>(transformation.Transform(a.a.p), transformation.Transform(a.p))).ToList();
        }

        /// <summary>
        /// Transforms the points to global coordinate system required in tekla model insert.
        /// </summary>
        /// <param name="pointArr">array of start and end points of rebar reinforcement.</param>
        /// <param name="column">Host beam where the reinforcement is mould to fit.</param>
        /// <param name="member">TORTETRA Engineer member object to understand the geometry of the reinforcement.</param>
        /// <returns>Data: Start and End points are transformed to tekla global point collection.</returns>
        private List<KeyValuePair<Point, Point>> GetPointsForColumn(Ralnelix.Structural.ModelData.PointArr[] pointArr, Beam column, Member member)
        {
            #region Orientation points

            // Adjustment to align centroid TORTETRA point with Tekla BaseLine/centroid
            double hAdj = 0.0, vAdj = 0.0;

            // This follows the same pipeline as GetPoints: alignment, eccentricity, L mirroring,
            // then centroid. The only difference is the zero midPoint added to each coordinate.
            ReinforcementUtils.LoadAlignmentAdjustmentsForBeam(column, member, out hAdj, out vAdj);

            var t1 = new global::Tekla.Structures.Model.TransformationPlane(column.GetCoordinateSystem());
            var midPoint = new Point(0.0, 0.0, 0.0);
            var h = ReinforcementUtils.GetDrivingVector(column);
            var transformation = t1.TransformationMatrixToGlobal * MatrixFactory.Rotate(System.Math.PI / 2.0, new Vector(h.X, h.Y, h.Z));

            var xBeg = pointArr.Select(x => 0.0).ToList();
            var yBeg = pointArr.Select(x => x.XBeg + hAdj).ToList();
            var zBeg = pointArr.Select(x => x.YBeg + vAdj).ToList();
            var xEnd = pointArr.Select(x => 0.0).ToList();
            var yEnd = pointArr.Select(x => x.XEnd + hAdj).ToList();
            var zEnd = pointArr.Select(x => x.YEnd + vAdj).ToList();

            // Centering check
            const double Tolerance = 1e-6;

            if (PositionConverters.IsGreaterThan(Math.Abs(member.Ey), 0.0, Tolerance)
                || PositionConverters.IsGreaterThan(Math.Abs(member.Ez), 0.0, Tolerance))
            {
                yBeg = yBeg.Select(x => x - member.Ey).ToList();
                yEnd = yEnd.Select(x => x - member.Ey).ToList();
                zBeg = zBeg.Select(x => x - member.Ez).ToList();
                zEnd = zEnd.Select(x => x - member.Ez).ToList();
            }

            // Check if it is L section, if yes, center on is on center of i.e., one third of flange
            this.CheckForLSection(member, ref yBeg, ref yEnd, ref zBeg, ref zEnd);

            // Center positions
            ReinforcementUtils.CentroidAdjustments(column, member, ref xBeg, ref xEnd, ref yBeg, ref yEnd, ref zBeg, ref zEnd);

            #endregion

            // Add start and end points
            return xBeg.Select((x1, i) => new { i, p = new Point(midPoint.X + MetricConverters.ToTeklaLength(xBeg[i]), midPoint.Y + MetricConverters.ToTeklaLength(yBeg[i]), midPoint.Z + MetricConverters.ToTeklaLength(zBeg[i])) })
                .Select(a => new { a, p = new Point(midPoint.X + MetricConverters.ToTeklaLength(xEnd[a.i]), midPoint.Y + MetricConverters.ToTeklaLength(yEnd[a.i]), midPoint.Z + MetricConverters.ToTeklaLength(zEnd[a.i])) })
                .Select(a => new KeyValuePair<Point, Point>(transformation.Transform(a.a.p), transformation.Transform(a.p))).ToList();
        }

        /// <summary>
        /// Check for L section if there is any need to offset centre of gravity to mid of flange point.
        /// </summary>
        /// <param name="member">Host member of beam/IPE (Member in Tekla).</param>
        /// <param name="yBeg">start point of rebar on Y axis.</param>
        /// <param name="yEnd">end point of rebar on Y axis.</param>
        /// <param name="zBeg">start point of rebar on Z axis.</param>
        /// <param name="zEnd">end point of rebar on Z axis.</param>
        private void CheckForLSection(Member member, ref List<double> yBeg, ref List<double> yEnd, ref List<double> zBeg, ref List<double> zEnd)
        {
            var dictionary = Ralnelix.Tek.Utilities.CrossSectionConverter.ConcreteProfileCatalogTable;
            // The catalogue table maps shape to id, so the shape is found by reverse lookup on the
            // member's catalogue id. An unknown id yields Undefined and no mirroring.
            var profileShape = (dictionary.ContainsValue((int)member.CrossSection.FEMCatalogId)
                                  ? dictionary.FirstOrDefault(x => x.Value == member.CrossSection.FEMCatalogId).Key
                                  : ProfileShape.Undefined);
            // Both mirrored L shapes flip the horizontal coordinate. Only LMirroredZ also flips
            // the vertical coordinate below.
            if (profileShape == ProfileShape.LMirror || profileShape == ProfileShape.LMirroredZ)
            {
                yBeg = yBeg.Select(x => x * -1.0).ToList();
                yEnd = yEnd.Select(x => x * -1.0).ToList();
            }

            if (profileShape == ProfileShape.LMirroredZ)
            {
                zBeg = zBeg.Select(x => x * -1.0).ToList();
                zEnd = zEnd.Select(x => x * -1.0).ToList();
            }
        }
        #endregion

        #region Delete Reinforcements if resent again
        /// <summary>
        /// Deletes the entire reinforcements of a beam from tekla, if the reinforcements are resent again.
        /// </summary>
        /// <param name="reinforcementGuids">The beam guids of the reinforcements to be deleted.</param>
        private void DeleteReinforcements(string[] reinforcementGuids)
        {
            try
            {
                foreach (var guid in reinforcementGuids)
                {
                    // GUIDs that are no longer in the model are skipped. An exception stops the
                    // remaining deletions and is only logged.
                    if (_rebarHostsDictionary.ContainsKey(guid))
                    {
                        _rebarHostsDictionary[guid].Delete();
                    }
                }
            }
            catch (Exception exception)
            {
                this.StatusReporter.LogError(exception.ToString());
            }
        }
        #endregion
        #endregion
    }
}
