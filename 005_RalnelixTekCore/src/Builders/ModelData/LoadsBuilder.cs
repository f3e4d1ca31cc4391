/*
 * Converts the model's point and line loads into the project's load lists, splitting each load
 * into separate X, Y and Z components. Populate finds the containers whose trimmed names match the
 * LoadPoint and LoadLine type names and passes each to its Add method. That method resolves the
 * load case and owning member by ID suffix, then calls a Create method once per axis. Each Add
 * method numbers its results from 1 through a counter passed by reference.
 */
using System;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.DataExchange.Utilities;
using Tekla.Structures.Model;
using Member = Ralnelix.Structural.ModelData.Member;

namespace Ralnelix.Tek.Core.Builders.ModelData
{
    public class LoadsBuilder : ModelBuilderBase
    {
        public LoadsBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization) : base(componentProvider, synchronization)
        {
        }

        /// <summary>
        /// Reports no work units, so this builder adds nothing to the progress total.
        /// </summary>
        public override long GetWorkUnits()
        {
            return 0;
        }

        public override void Populate(Ralnelix.Structural.ModelData.Project project, long currentUnits, long totalUnits)
        {
            // A null ModelObjects list or no matching container just skips that kind of load.
            var pointLoadContainer = ModelObjects?.FirstOrDefault(x => x.Name.Trim().Equals(typeof(LoadPoint).Name));
            if (pointLoadContainer != null)
            {
                AddPointLoads(project, pointLoadContainer);
            }

            var lineLoadsContainer = ModelObjects?.FirstOrDefault(x => x.Name.Trim().Equals(typeof(LoadLine).Name));
            if (lineLoadsContainer != null)
            {
                AddLineLoads(project, lineLoadsContainer);
            }
        }

        /// <summary>
        /// The index order matches the X, Y, Z order of the force arrays in the Add methods, so
        /// forceValues[i] always pairs with the direction of the same axis.
        /// </summary>
        private PointLoadDirection[] LoadDirections
        {
            get
            {
                return new[]
                {
                    PointLoadDirection.X,
                    PointLoadDirection.Y,
                    PointLoadDirection.Z
                };
            }
        }

        private void AddLineLoads(Ralnelix.Structural.ModelData.Project project, TeklaModelObject lineLoadsContainer)
        {
            // The counter starts at 1 on each call and advances only when a component is created,
            // so line loads are numbered LF1, LF2 and so on, apart from the point loads' F
            // numbers.
            var loadId = 1;
            foreach (TeklaEntity teklaEntity in lineLoadsContainer.ModelObjects)
            {
                var load = teklaEntity.TeklaItem as LoadLine;
                if (load == null)
                {
                    continue;
                }

                // The load case is the one whose name ends with the load group's ID. A load with
                // no matching case is skipped without a status message.
                var loadCase = project.LoadCases.FirstOrDefaultWithNameEndsWith(load.Group.Identifier.ID.ToString());
                if (loadCase == null)
                {
                    continue;
                }

                // The father ID is parsed and matched against member keys by suffix. An ID of zero
                // or less is rejected even if some key ends with it.
                var memberId = Int32.Parse(load.FatherId.ID.ToString());
                var pMember = project.Members.FirstOrDefaultWithKeyEndsWith(memberId.ToString());
                if (pMember == null || memberId <= 0)
                {
                    StatusReporter.ReportStatus(string.Format("Ignored : Load is not attached to any member. {0} ({1})", load.FatherId, load.Identifier.ID));
                    continue;
                }

                // P1 is the magnitude at Position1 and P2 at Position2.
                var forceValues = new[] { load.P1.X, load.P1.Y, load.P1.Z };
                var endForceValues = new[] { load.P2.X, load.P2.Y, load.P2.Z };
                for (var i = 0; i < 3; i++)
                {
                    var lineLoad = CreateLineLoadMember(loadCase, forceValues[i], endForceValues[i], LoadDirections[i], load, pMember, ref loadId);
                    if (lineLoad != null)
                    {
                        project.LineLoads.Add(lineLoad);
                    }
                }
            }
        }

        private void AddPointLoads(Ralnelix.Structural.ModelData.Project project, TeklaModelObject pointLoadContainer)
        {
            var loadId = 1;
            foreach (TeklaEntity teklaEntity in pointLoadContainer.ModelObjects)
            {
                var load = teklaEntity.TeklaItem as LoadPoint;
                if (load == null)
                {
                    continue;
                }

                // Here a missing load case, a missing member or a non-positive father ID all lead
                // to the same status message, and the load is skipped.
                var loadCase = project.LoadCases.FirstOrDefaultWithNameEndsWith(load.Group.Identifier.ID.ToString());
                var memberId = Int32.Parse(load.FatherId.ID.ToString());
                var pMember = project.Members.FirstOrDefaultWithKeyEndsWith(memberId.ToString());
                if (loadCase == null || pMember == null || memberId <= 0)
                {
                    StatusReporter.ReportStatus(string.Format("Ignored : Load is not attached to any member. {0} ({1})", load.FatherId, load.Identifier.ID));
                    continue;
                }

                // When no node results at the load position and the member has a name, the load is
                // placed on the member as a fraction of its length. Otherwise it is attached to
                // the node.
                var pNode = load.Position.CreateOrGetNode(project, pMember);
                if (pNode == null && !String.IsNullOrEmpty(pMember.Name))
                {
                    var forceValues = new[] { load.P.X, load.P.Y, load.P.Z };
                    for (var i = 0; i < 3; i++)
                    {
                        var pointLoad = CreatePointLoadLine(loadCase, forceValues[i], LoadDirections[i], load, pMember, ref loadId);
                        if (pointLoad != null)
                        {
                            project.PointLoads.Add(pointLoad);
                        }
                    }
                }
                else
                {
                    var forceValues = new[] { load.P.X, load.P.Y, load.P.Z };
                    for (var i = 0; i < 3; i++)
                    {
                        var pointLoad = CreatePointLoadPoint(loadCase, forceValues[i], LoadDirections[i], pNode, ref loadId);
                        if (pointLoad != null)
                        {
                            project.PointLoads.Add(pointLoad);
                        }
                    }
                }
            }
        }

        private PointLoadPoint CreatePointLoadPoint(LoadCase loadCase, double force, PointLoadDirection direction, Node loadNode, ref int id)
        {
            // Components smaller than 0.0001 in magnitude are dropped, and the caller's id counter
            // is left unchanged for them.
            if (Math.Abs(force) < 0.0001)
            {
                return null;
            }

            // Id and Name share the current counter value. For example, id 3 gives Id 3 and Name
            // F3, and the caller's counter then becomes 4.
            var pointLoad = new PointLoadPoint(loadNode)
            {
                Id = id,
                Name = "F" + id++,
                LoadCase = loadCase,
                LoadType = BaseLoadType.Variable,
                Direction = direction,
                MagnitudeAtStart = force
            };

            return pointLoad;
        }

        private PointLoadLine CreatePointLoadLine(LoadCase loadCase, double force, PointLoadDirection direction, LoadPoint load, Member member, ref int id)
        {
            if (Math.Abs(force) < 0.0001)
            {
                return null;
            }

            var alignEnd = load.Position.AlignStart(member.StartNode).AlignEnd(member.EndNode);
            var distanceX = PositionConverters.FindDistance(member.StartNode, member.EndNode);
            var positionX = PositionConverters.FindDistance(member.StartNode, alignEnd);
            // The position is aligned against both member nodes and then measured from the start
            // over the member length. On a 5 m member, a point 2 m from the start gives 0.4.
            var posX = positionX / distanceX;
            // Results above 1 by more than 1e-07 are clamped to 1, so 5.2 m on a 5 m member (1.04)
            // becomes 1. Smaller overshoots are kept as they are.
            posX = posX - 1 > 1e-07 ? 1 : posX;

            var pointLoad = new PointLoadLine()
            {
                Id = id,
                Name = "F" + id++,

                LoadCase = loadCase,
                LoadType = BaseLoadType.Variable,
                Direction = direction,
                MagnitudeAtStart = force,
                Member = member,
                PositionX = posX,
                CSDefinition = CoordinateSystemType.GCS,
                Origin = MemberEnd.Start
            };

            return pointLoad;
        }

        private LineLoadMember CreateLineLoadMember(LoadCase loadCase, double forceValue, double endForceValue, PointLoadDirection direction, LoadLine load, Member member, ref int id)
        {
            // A component is skipped only if both ends are negligible, so a load that tapers from
            // 0 at one end to 3 at the other is still kept.
            if (Math.Abs(forceValue) < 0.0001 && Math.Abs(endForceValue) < 0.0001)
            {
                return null;
            }

            // Position1 is aligned against the start node and Position2 against the end node. Both
            // are then measured from the start node as fractions of the member length.
            var aP1 = load.Position1.AlignStart(member.StartNode);
            var aP2 = load.Position2.AlignEnd(member.EndNode);

            var memberLength = PositionConverters.FindDistance(member.StartNode, member.EndNode);
            var startFraction = PositionConverters.FindDistance(member.StartNode, aP1) / memberLength;
            var endFraction = PositionConverters.FindDistance(member.StartNode, aP2) / memberLength;
            // Min and Max order the positions so that PositionX1 never exceeds PositionX2 when the
            // load was drawn from the end toward the start. For example, 0.8 and 0.2 become 0.2
            // and 0.8, and the two magnitudes change places with them.
            var posX1 = Math.Min(startFraction, endFraction);
            var posX2 = Math.Max(startFraction, endFraction);
            var reversed = startFraction > endFraction;
            // Distribution compares the ends as given: magnitudes within 0.0001 of each other,
            // such as -2 and -2, give Uniform, while -2 and -4 give Trapez. The load covers a
            // partial extent from PositionX1 to PositionX2, measured from the member start in
            // global coordinates.
            var memberLoad = new LineLoadMember()
            {
                Id = id,
                Name = "LF" + id++,

                LoadCase = loadCase,
                LoadType = BaseLoadType.Variable,
                Direction = direction,
                MagnitudeAtStart = reversed ? endForceValue : forceValue,
                MagnitudeAtEnd = reversed ? forceValue : endForceValue,
                Distribution = Math.Abs(forceValue - endForceValue) < 0.0001 ? LineLoadDistribution.Uniform : LineLoadDistribution.Trapez,
                Location = LineLoadLocation.Projected,
                Extent = PointLoadLineExtent.Partial,
                PositionX1 = posX1,
                PositionX2 = posX2,
                Origin = MemberEnd.Start,
                CSDefinition = CoordinateSystemType.GCS,
                MemberId = member.Id,
                MemberName = member.Name
            };

            return memberLoad;
        }
    }
}
