/*
 * Writes the project's member end releases and nodal supports into the Tekla analysis model. Start
 * prepares the model, the analysis model and its selection through base-class calls. Build walks
 * the hinged analysis parts first, then the nodal supports, and last clears supports that the
 * synchronization record still holds but the project no longer has; Commit then pushes the
 * changes. GetHingedParts and GetSupports are lazy iterators that change the analysis objects in
 * memory and yield one pair per candidate, where a null pair means nothing changed, so the Build
 * loops call Modify only on non-null entries.
 */
namespace Ralnelix.Tek.Core.Builders.Tekla
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TeklaModel;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Structural.ModelData.Geometry;
    using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;
    using global::Tekla.Structures.Analysis;
    using global::Tekla.Structures.Model;

    public class TekSupportsBuilder : TeklaBuilderBase
    {
        public TekSupportsBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        public override void Start()
        {
            this.CreateModel();
            this.CreateAnalysisModel();
            this.SelectAnalyticalModel();
        }

        /// <summary>
        /// Counts one unit per nodal support and one per member hinge, whether or not anything ends
        /// up changing.
        /// </summary>
        public override long GetWorkUnits()
        {
            return this.Project.NodalSupports.Count + this.Project.MemberHinges.Count;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            // The counter goes in by reference so support progress continues from where the hinge
            // loop stopped; deletion runs last and reports no progress.
            this.BuildHinges(ref currentlyProcessed, totalUnits);
            this.BuildNodalSupports(currentlyProcessed, totalUnits);
            this.DeleteNodalSupports();
        }

        public override void Commit()
        {
            this.TeklaModel.CommitChanges();
        }

        public void BuildHinges(ref long currentlyProcessed, long totalUnits)
        {
            // The iterator runs lazily, so each part's attributes are worked out just before its
            // Modify. An exception thrown while moving to the next part is raised outside the try
            // block and is not caught here.
            foreach (var member in this.GetHingedParts())
            {
                try
                {
                    // A null key marks a part whose end conditions already matched. It is notified
                    // with the type name only.
                    if (member.Key != null)
                    {
                        member.Key.Modify();
                        this.StatusReporter.ReportStatus(string.Format(Resources.End_Condition_Modified, member.Value.Name));
                        this.NotificationService.Notify(new ImportNotificationArgs(typeof(MemberHinge).Name, true));
                    }
                    else
                    {
                        this.NotificationService.Notify(new ImportNotificationArgs(typeof(MemberHinge).Name));
                    }
                }
                catch (Exception e)
                {
                    this.StatusReporter.ReportError(string.Format(Resources.Modification_Failed, member.Value.Name, e.Message));
                    this.NotificationService.Notify(new ImportNotificationArgs(typeof(MemberHinge).Name, false));
                }

                // Post-increment reports the value before the step: starting at 0 with three
                // yielded parts, it reports 0, 1 and 2 and leaves the counter at 3.
                this.NotifyProgress(currentlyProcessed++, totalUnits, Resources.Status_Updating_Support_Conditions);
            }
        }

        public void BuildNodalSupports(long currentlyProcessed, long totalUnits)
        {
            // When supports are ignored, their whole count is added in one report, so progress
            // still reaches the combined hinge and support total.
            if (this.ExchangeSettings.IgnoreSupports)
            {
                currentlyProcessed += this.Project.NodalSupports.Count;
                this.NotifyProgress(currentlyProcessed, totalUnits, Resources.Status_Updating_Support_Conditions);
                return;
            }

            // GetSupports has already set the new support on each changed node; Modify here writes
            // it to the analysis model.
            foreach (var node in this.GetSupports())
            {
                try
                {
                    if (node.Item1 != null)
                    {
                        node.Item1.Modify();
                        this.StatusReporter.ReportStatus(string.Format(Resources.Support_Condition_Modified, node.Item1.Label.Number));
                        this.NotificationService.Notify(new ImportNotificationArgs(typeof(NodalSupport).Name, true));
                    }
                    else
                    {
                        this.NotificationService.Notify(new ImportNotificationArgs(typeof(NodalSupport).Name));
                    }

                    this.ModifyPart(node.Item2);
                }
                catch (Exception e)
                {
                    // Item1 is null for unchanged supports, so the ID is read null-safely in case
                    // the failure happened on such a pair.
                    this.StatusReporter.ReportError(string.Format(Resources.Modification_Failed, node.Item1?.ID, e.Message));
                    this.NotificationService.Notify(new ImportNotificationArgs(typeof(NodalSupport).Name, false));
                }

                this.NotifyProgress(currentlyProcessed++, totalUnits, Resources.Status_Updating_Support_Conditions);
            }
        }

        public IEnumerable<Tuple<AnalysisNode, AnalysisPart>> GetSupports()
        {
            var teklaAnalysisParts = TeklaAnalysis.Instance.EnumerateAnalysisParts(this.AnalysisModelName).ToDictionary(x => x.PartID.ID, x => x);

            var beamNamesDictionary = this.BeamNamesDictionary;

            foreach (var supportCandidate in this.Project.NodalSupports.Values.Cast<NodalSupport>())
            {
                var projectNode = supportCandidate.Node;
                // Project coordinates are converted to Tekla length units so the analysis node at
                // the same location can be found.
                var globalPoint = new Point
                {
                    X = projectNode.X.ToTeklaLength(),
                    Y = projectNode.Y.ToTeklaLength(),
                    Z = projectNode.Z.ToTeklaLength()
                };

                // When no analysis node sits at the point, nothing is yielded for this support, so
                // the caller's progress does not advance for it.
                var node = this.GetAnalysisNode(globalPoint);
                if (node == null)
                {
                    this.StatusReporter.ReportError(string.Format(Resources.Support_Condition_Ignored, supportCandidate.Name));
                    this.NotificationService.Notify(new ImportNotificationArgs(typeof(NodalSupport).Name));
                    continue;
                }

                var newSupport = new AnalysisSupport
                {
                    Support = supportCandidate.GetSupportsArray(),
                    Spring = supportCandidate.GetSupportSpringValues()
                };

                // The detail is recorded under the node name, which DeleteNodalSupports later
                // matches against each stored Guid.
                this.Synchronization.AddDetail(supportCandidate, projectNode.Name);

                // The node is changed and flagged as a user support only when the project's
                // support differs from the current one.
                if (!this.CompareAnalysisNodalSupports(newSupport, node.Support))
                {
                    node.Support = newSupport;
                    node.IsUserSupport = true;
                    yield return new Tuple<AnalysisNode, AnalysisPart>(node, null);
                }
                else
                {
                    // An unchanged support still yields an empty pair so the caller counts it.
                    yield return new Tuple<AnalysisNode, AnalysisPart>(null, null);
                }
            }
        }

        private IEnumerable<KeyValuePair<AnalysisPart, Part>> GetHingedParts()
        {
            // Hinges are grouped by member name, so a part's hinges can be found under either its
            // model name or its generated name.
            var memberHinges = this.Project.MemberHinges.Values.Cast<MemberHinge>()
                .GroupBy(x => x.Member.Name)
                .ToDictionary(x => x.Key, x => x);

            var nodalSupports = this.Project.NodalSupports.Values.Cast<NodalSupport>().ToList();

            var beamIdsDictionary = this.BeamIdsDictionary;

            foreach (var part in TeklaAnalysis.Instance.EnumerateAnalysisParts(this.AnalysisModelName))
            {
                // Parts without a model entry, and columns, are skipped without yielding anything.
                var model = beamIdsDictionary != null && beamIdsDictionary.ContainsKey(part.PartID.ID) ? beamIdsDictionary[part.PartID.ID] : null;

                if (model == null || model.Type == Beam.BeamTypeEnum.COLUMN)
                {
                    continue;
                }

                var analysisPartBarAttributes = part.AnalysisPartBarAttributes;
                bool updated = false;
                bool ignored = false;

                if (!this.ExchangeSettings.IgnoreMemberRelease)
                {
                    // A part counts as curved only if some bar has a non-zero radius and the
                    // analysis model uses true curved members.
                    var curvedMemberType = part.AnalysisBars.Any(x => Math.Abs(x.Curvature.Radius) > 0) && TeklaAnalysis.Instance.TeklaAnalysisModel.UseTrueCurvedMembers ? BeamShapeType.Curved : BeamShapeType.Straight;
                    var guidName = this.Synchronization.GetMemberName(model.Identifier.GUID);

                    if (guidName == null)
                    {
                        // For example, model ID 42 gives "B42" when straight and "CB42" when
                        // curved.
                        guidName = string.Format((curvedMemberType == BeamShapeType.Straight ? "B{0}" : "CB{0}"), model.Identifier.ID);
                    }

                    var autoname = guidName;
                    if (memberHinges.ContainsKey(model.Name) || memberHinges.ContainsKey(autoname))
                    {
                        // The model name wins when both names have hinges.
                        var name = memberHinges.ContainsKey(model.Name) ? model.Name : autoname;
                        var currentHinges = memberHinges[name].ToList();
                        this.SetPartHingeProperties(currentHinges, analysisPartBarAttributes, ref updated);

                        // Hinges were found, but none of them changed either end.
                        if (!updated)
                        {
                            this.StatusReporter.ReportStatus(string.Format(Resources.Assign_Default_End_Conditions, name));
                        }
                    }
                    else
                    {
                        // A part with no hinges gets rigid ends at both bars and is written
                        // directly. It is marked ignored, so it yields nothing and does not
                        // advance progress.
                        analysisPartBarAttributes.BarStartCondition.SetRegidConditionForPartEnd(ref updated);
                        analysisPartBarAttributes.BarEndCondition.SetRegidConditionForPartEnd(ref updated);
                        this.ModifyPart(part);
                        ignored = true;
                    }
                }

                // With member releases ignored, updated stays false and each remaining part yields
                // an empty pair.
                if (!ignored)
                {
                    if (updated)
                    {
                        yield return new KeyValuePair<AnalysisPart, Part>(part, model);
                    }
                    else
                    {
                        yield return new KeyValuePair<AnalysisPart, Part>(null, null);
                    }
                }
            }
        }

        private void DeleteNodalSupports()
        {
            // Deletion only happens when supports are handled and member deletion is enabled.
            if (this.ExchangeSettings.IgnoreSupports || !this.ExchangeSettings.DeleteMembers)
            {
                return;
            }

            // Selects stored support details whose Guid matches no current support's node name,
            // which pairs with the AddDetail call in GetSupports.
            var nodalSupportsToDelete = this.Synchronization.GetOldObjects<SupportDetail>().Where(x =>
                !this.Project.NodalSupports.Values.Cast<NodalSupport>().Any(n => x.Guid.Equals(n.Node.Name)));

            foreach (var supportDetail in nodalSupportsToDelete)
            {
                // Details with no stored node give no location and are skipped.
                if (supportDetail.Node == null)
                {
                    continue;
                }

                var globalPoint = new Point
                {
                    X = supportDetail.Node.X.ToTeklaLength(),
                    Y = supportDetail.Node.Y.ToTeklaLength(),
                    Z = supportDetail.Node.Z.ToTeklaLength()
                };

                var node = this.GetAnalysisNode(globalPoint);
                if (node == null)
                {
                    continue;
                }

                // Frees all six degrees of freedom and sets every spring to zero.
                var newSupport = new AnalysisSupport
                {
                    Support = Enumerable.Range(0, 6).Select(x => AnalysisSupport.SupportEnum.NO_SUPPORT).ToArray(),
                    Spring = Enumerable.Range(0, 6).Select(x => 0.0).ToArray()
                };

                if (!this.CompareAnalysisNodalSupports(newSupport, node.Support))
                {
                    node.Support = newSupport;
                    node.IsUserSupport = true;
                    if (this.ModifyNode(node))
                    {
                        // Success is reported only when ModifyNode succeeds.
                        this.StatusReporter.ReportStatus(string.Format(Resources.Support_Condition_Modified, node.Label.Number));
                    }
                }
            }
        }

        private void SetPartHingeProperties(List<MemberHinge> hinges, AnalysisPartBarAttributes barAttributes, ref bool updated)
        {
            foreach (var hinge in hinges)
            {
                var hingeConnectivity = new AnalysisConnectivity
                {
                    Connectivity = hinge.GetConnectivityArray(),
                    Spring = hinge.GetHingeSpringValues()
                };

                // Reversed member nodes swap the mapping: position 0 is the start end normally but
                // the end end when reversed, and position 1 the opposite way. Both is handled
                // separately below.
                var startHinge = (int)hinge.Position == (hinge.Member.ShouldReverseNodes() ? 1 : 0);
                var endHinge = (int)hinge.Position == (hinge.Member.ShouldReverseNodes() ? 0 : 1);

                if (startHinge || hinge.Position == HingePosition.Both)
                {
                    if (!this.CompareEndConditions(hingeConnectivity, barAttributes.BarStartCondition.Connectivity))
                    {
                        barAttributes.BarStartCondition.Connectivity = hingeConnectivity;
                        updated = true;
                    }
                }
                else if (hinges.Count == 1)
                {
                    barAttributes.BarStartCondition.SetRegidConditionForPartEnd(ref updated);
                }

                if (endHinge || hinge.Position == HingePosition.Both)
                {
                    if (!this.CompareEndConditions(hingeConnectivity, barAttributes.BarEndCondition.Connectivity))
                    {
                        barAttributes.BarEndCondition.Connectivity = hingeConnectivity;
                        updated = true;
                    }
                }
                else if (hinges.Count == 1)
                {
                    barAttributes.BarEndCondition.SetRegidConditionForPartEnd(ref updated);
                }

                // Each hinge is recorded under its own name whether or not it changed anything.
                this.Synchronization.AddDetail(hinge, hinge.Name);
            }
        }
    }
}
