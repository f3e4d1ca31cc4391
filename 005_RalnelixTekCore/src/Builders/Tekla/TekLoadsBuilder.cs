/*
 * Turns the project's load cases, point loads and line loads into Tekla load groups and loads, and
 * inserts them into the open model. Build first inserts one load group per load case that names an
 * existing project load group. It then inserts point loads and line loads, each attached to a
 * parent beam found through FindParent and given the group held in LoadGroups under its load case
 * name. The Get methods build objects lazily with yield, so nothing is created until Build or a
 * caller enumerates them. Loads with no parent beam are skipped, and Commit calls CommitChanges on
 * the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Interfaces;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Beam = Tekla.Structures.Model.Beam;
using LoadGroup = Tekla.Structures.Model.LoadGroup;
using Point = Tekla.Structures.Geometry3d.Point;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekLoadsBuilder : TeklaBuilderBase
    {
        public TekLoadsBuilder(IComponentProvider componentProvider, Project project,ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        #region IDataBuilder methods
        public override void Start()
        {
            CreateModel();
        }

        /// <summary>
        /// Reports zero work units; Build does not use its progress arguments and handles every
        /// load in one call.
        /// </summary>
        public override long GetWorkUnits()
        {
            return 0;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            // Groups go in before the loads that refer to them; each load takes its group from
            // LoadGroups by load case name, or null when that name is absent.
            BuildLoadGroups();
            BuildPointLoads();
            BuildLineLoads();
        }

        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }
        #endregion

        private void BuildLoadGroups()
        {
            foreach (LoadGroup lg in GetLoadGroups())
            {
                // Insert returns false on failure and that result only picks the status message,
                // so a failed group does not stop the loop or the loads that follow.
                this.StatusReporter.ReportStatus(lg.Insert() ? "Inserted Group " + lg.GroupName : "Failed to insert Group " + lg.GroupName);
            }
        }

        private void BuildPointLoads()
        {
            foreach (LoadPoint lp in GetPointLoads())
            {
                this.StatusReporter.ReportStatus(lp.Insert() ? string.Format("Inserted Load {0}", lp.P) : string.Format("Failed to insert Load {0}", lp.P));
            }
        }

        private void BuildLineLoads()
        {
            foreach (LoadLine ll in GetLineLoads())
            {
                this.StatusReporter.ReportStatus(ll.Insert() ? string.Format("Inserted Line Load {0}", ll.P1) : string.Format("Failed to insert Line Load {0}", ll.P1));
            }
        }

        public IEnumerable<LoadGroup> GetLoadGroups()
        {
            // Runs lazily: each group is built only when the caller's foreach asks for it, and the
            // project collections are read at that moment.
            foreach (var c in this.Project.LoadCases.Values)
            {
                // Entries that are not a LoadCase are skipped without any message.
                var loadCase = c as LoadCase;
                if (loadCase != null)
                {
                    // Takes the first project load group whose Name equals the case's
                    // LoadGroupName, ignoring case; for example, LoadGroupName "dead" matches a
                    // group named "Dead". Pair.Value and Group are the same object, so the
                    // anonymous projection only carries it through.
                    var projectLoadGroup = (from x in this.Project.LoadGroups
                              select new
                              {
                                  Pair = x,
                                  Group = x.Value
                              })
                              .Where(a => a.Group.Name.Equals(loadCase.LoadGroupName, StringComparison.OrdinalIgnoreCase)).Select(a => a.Pair.Value).FirstOrDefault();

                    // A case whose group name matches no project load group produces no Tekla
                    // group and no status message.
                    if (projectLoadGroup!=null)
                    {
                        LoadGroup.LoadGroupType loadGroupType = LoadGroupTypeConverter.GetLoadGroupType(projectLoadGroup);

                        // The Tekla group is named after the load case, not after the project
                        // group, so several cases sharing one project group become separate Tekla
                        // groups of the same type; the colour is a fixed enum value cast from 5.
                        LoadGroup lg = new LoadGroup()
                        {
                            GroupName = loadCase.Name,
                            GroupType = loadGroupType,
                            Direction = DirectionConverters.GetLoadGroupDirection(loadCase.LoadDirection),
                            Color = (LoadGroup.Colors)5
                        };


                        yield return lg;
                    }

                }
            }
        }

        public IEnumerable<LoadPoint> GetPointLoads()
        {
            // Cast throws InvalidCastException if any PointLoads value is not a PointLoadBase;
            // subtypes other than PointLoadPoint and PointLoadLine match neither branch and are
            // dropped.
            foreach (var pl in Project.PointLoads.Values.Cast<PointLoadBase>())
            {
                LoadGroup lg = LoadGroups.ContainsKey(pl.LoadCase.Name) ? LoadGroups[pl.LoadCase.Name] : null;
                // Node-based loads find their beam from the node and member-based loads from the
                // member; either kind is skipped when FindParent returns null.
                if (pl as PointLoadPoint != null)
                {
                    Beam beam = FindParent(this.Project,(pl as PointLoadPoint).Node);
                    if (beam != null)
                    {
                        yield return CreatePointLoad(beam, (pl as PointLoadPoint), lg);
                    }
                }
                else if (pl as PointLoadLine!=null)
                {
                    Beam beam = FindParent((pl as PointLoadLine).Member);
                    if (beam != null)
                    {
                        yield return CreatePointLoad(beam, (pl as PointLoadLine), lg);
                    }
                }
            }
        }

        public IEnumerable<LoadLine> GetLineLoads()
        {
            foreach (var ll in Project.LineLoads.Values.Cast<LineLoadMember>())
            {
                LoadGroup lg = LoadGroups.ContainsKey(ll.LoadCase.Name) ? LoadGroups[ll.LoadCase.Name] : null;
                Beam beam = FindParent(ll.MemberName);
                if (beam != null)
                {
                    yield return CreateLineLoad(beam, ll, lg);
                }
            }
        }

        private LoadPoint CreatePointLoad(Beam parentBeam, PointLoadPoint pointLoad, LoadGroup loadGroup)
        {
            Identifier id = parentBeam.Identifier;

            // Only the axis that matches Direction gets the magnitude; for example, Direction
            // GlobalZ with MagnitudeAtStart -10 gives (0, 0, -10), and any other direction value
            // gives a zero vector.
            double magnitudeX = pointLoad.Direction == PointLoadDirection.GlobalX ? pointLoad.MagnitudeAtStart : 0;
            double magnitudeY = pointLoad.Direction == PointLoadDirection.GlobalY ? pointLoad.MagnitudeAtStart : 0;
            double magnitudeZ = pointLoad.Direction == PointLoadDirection.GlobalZ ? pointLoad.MagnitudeAtStart : 0;
            var point =
                new Point(pointLoad.Node.X, pointLoad.Node.Y, pointLoad.Node.Z);

            return CreatePointLoad(loadGroup, magnitudeX, magnitudeY, magnitudeZ, point, id);
        }

        private LoadPoint CreatePointLoad(Beam parentBeam, PointLoadLine pointLoad, LoadGroup loadGroup)
        {
            Identifier id = parentBeam.Identifier;
            double magnitudeX = pointLoad.Direction == PointLoadDirection.GlobalX ? pointLoad.MagnitudeAtStart : 0;
            double magnitudeY = pointLoad.Direction == PointLoadDirection.GlobalY ? pointLoad.MagnitudeAtStart : 0;
            double magnitudeZ = pointLoad.Direction == PointLoadDirection.GlobalZ ? pointLoad.MagnitudeAtStart : 0;
            double posX = pointLoad.PositionX;
            // The position comes from Geometrics.FindPointAtDistance, given the parent beam's
            // StartPoint, EndPoint and PositionX, rather than from stored coordinates.
            Tuple<double, double, double> pos = Geometrics.FindPointAtDistance(parentBeam.StartPoint.X, parentBeam.StartPoint.Y, parentBeam.StartPoint.Z, parentBeam.EndPoint.X, parentBeam.EndPoint.Y, parentBeam.EndPoint.Z, posX);
            var point = new Point(pos.Item1, pos.Item2, pos.Item3);

            return CreatePointLoad(loadGroup, magnitudeX, magnitudeY, magnitudeZ, point, id);
        }

        private LoadLine CreateLineLoad(Beam parentBeam, LineLoadMember projectLoad, LoadGroup loadGroup)
        {
            // Uses the same single-axis rule as point loads and reads only MagnitudeAtStart.
            double magnitudeX = projectLoad.Direction == PointLoadDirection.GlobalX ? projectLoad.MagnitudeAtStart : 0;
            double magnitudeY = projectLoad.Direction == PointLoadDirection.GlobalY ? projectLoad.MagnitudeAtStart : 0;
            double magnitudeZ = projectLoad.Direction == PointLoadDirection.GlobalZ ? projectLoad.MagnitudeAtStart : 0;

            // Both ends are placed on the parent beam in the same way, from PositionX1 and
            // PositionX2.
            double posX = projectLoad.PositionX1;
            Tuple<double, double, double> pos = Geometrics.FindPointAtDistance(parentBeam.StartPoint.X, parentBeam.StartPoint.Y, parentBeam.StartPoint.Z, parentBeam.EndPoint.X, parentBeam.EndPoint.Y, parentBeam.EndPoint.Z, posX);
            double posX2 = projectLoad.PositionX2;
            Tuple<double, double, double> pos2 = Geometrics.FindPointAtDistance(parentBeam.StartPoint.X, parentBeam.StartPoint.Y, parentBeam.StartPoint.Z, parentBeam.EndPoint.X, parentBeam.EndPoint.Y, parentBeam.EndPoint.Z, posX2);
            var point = new Point(pos.Item1, pos.Item2, pos.Item3);
            var point2 = new Point(pos2.Item1, pos2.Item2, pos2.Item3);

            // P1 and P2 get the same vector, so the load is uniform between the two points; the
            // torsion values and the load form are fixed numbers written directly.
            LoadLine ll = new LoadLine()
            {
                P1 = new Vector(magnitudeX, magnitudeY, magnitudeZ),
                P2 = new Vector(magnitudeX, magnitudeY, magnitudeZ),
                Torsion1 = 1000,
                Torsion2 = 1000,
                Position1 = point,
                Position2 = point2,
                LoadForm = (LoadLine.LineLoadFormEnum)1001
            };

            ll.AutomaticPrimaryAxisWeight = true;
            ll.BoundingBoxDx = 500;
            ll.BoundingBoxDy = 500;
            ll.BoundingBoxDz = 500;
            ll.LoadDispersionAngle = 1;
            ll.PartFilter = "LineLoad";
            // With LOAD_PART_NAMES_EXCLUDE, Tekla treats the parts named by PartFilter as excluded
            // from carrying the load.
            ll.PartNames = Load.LoadPartNamesEnum.LOAD_PART_NAMES_EXCLUDE;
            ll.PrimaryAxisDirection = new Vector(1000, 500, 0);
            ll.Spanning = Load.LoadSpanningEnum.LOAD_SPANNING_DOUBLE;
            ll.Weight = 0.5;

            ll.CreateFixedSupportConditionsAutomatically = true;
            ll.Group = loadGroup;
            // FatherId attaches the load to the parent beam; Group may be null when no group was
            // found for the load case.
            ll.FatherId = parentBeam.Identifier;

            return ll;
        }

        private LoadPoint CreatePointLoad(LoadGroup loadGroup, double xVector, double yVector, double zVector, Point position, Identifier fatherId)
        {
            // Moment is always zero, so point loads carry force only.
            LoadPoint loadPoint = new LoadPoint()
            {
                P = new Vector(xVector, yVector, zVector),
                Moment = new Vector(0, 0, 0),
                Position = position
            };

            loadPoint.AutomaticPrimaryAxisWeight = true;
            loadPoint.BoundingBoxDx = 500;
            loadPoint.BoundingBoxDy = 500;
            loadPoint.BoundingBoxDz = 500;
            loadPoint.LoadDispersionAngle = 1;
            // These distribution settings match CreateLineLoad's, except for the "PointLoad" part
            // filter.
            loadPoint.PartFilter = "PointLoad";
            loadPoint.PartNames = Load.LoadPartNamesEnum.LOAD_PART_NAMES_EXCLUDE;
            loadPoint.PrimaryAxisDirection = new Vector(1000, 500, 0);
            loadPoint.Spanning = Load.LoadSpanningEnum.LOAD_SPANNING_DOUBLE;
            loadPoint.Weight = 0.5;

            loadPoint.CreateFixedSupportConditionsAutomatically = true;
            loadPoint.Group = loadGroup;
            loadPoint.FatherId = fatherId;

            return loadPoint;
        }

    }

}
