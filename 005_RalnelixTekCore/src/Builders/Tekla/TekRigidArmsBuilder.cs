/*
 * Synchronizes the project's rigid arms into the Tekla analysis model as rigid-arm node links.
 * Start calls the base-class setup for the model, the analysis model and its selection. Build then
 * inserts or updates a link for each rigid arm whose master and slave nodes can be found. When
 * deletion is enabled, Build also removes links for recorded rigid arms that are no longer in the
 * project, and Commit saves the model changes. Each link runs from the slave node to the master
 * node, and its end connectivities come from the arm's hinge flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekRigidArmsBuilder : TeklaBuilderBase
    {
        public TekRigidArmsBuilder(IComponentProvider componentProvider, Project project,
            ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        /// <summary>
        /// One work unit per rigid arm in the project; BuildRigidArms reports its progress against
        /// this total.
        /// </summary>
        public override long GetWorkUnits()
        {
            return Project.RigidArms.Count;
        }

        public override void Start()
        {
            CreateModel();
            CreateAnalysisModel();
            SelectAnalyticalModel();
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            // Building runs before deletion; both steps return early when rigid arms are ignored.
            BuildRigidArms(currentlyProcessed, totalUnits);
            DeleteRigidArms();
        }

        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }

        private void BuildRigidArms(long currentlyProcessed, long totalUnits)
        {
            if (ExchangeSettings.IgnoreRigidArms)
            {
                // currentlyProcessed is a by-value copy, so this jump only moves the reported
                // progress past all rigid arms in one step.
                currentlyProcessed += Project.RigidArms.Count;
                NotifyProgress(currentlyProcessed, totalUnits, Resources.Resources.Status_Updating_Rigid_Arms);
                return;
            }

            foreach (var rigidArms in GetRigidArms())
            {
                try
                {
                    // New links are inserted first, then go through the same connectivity
                    // assignment and Modify as updated links.
                    if (rigidArms.Item3 == EntityState.New)
                    {
                        rigidArms.Item2.Insert();
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Rigid_Arm_Created, rigidArms.Item2.StartNode.Label.Number, rigidArms.Item2.EndNode.Label.Number));
                    }

                    // An existing link whose start and end connectivity arrays already equal those
                    // derived from the hinge flags is left untouched. Its notification is sent
                    // without a success flag, and no synchronization detail is added for it.
                    if (rigidArms.Item3 == EntityState.Update && rigidArms.Item2.StartConnectivity.Connectivity.SequenceEqual(GetStartConnectivity(rigidArms.Item1).Connectivity) &&
                        rigidArms.Item2.EndConnectivity.Connectivity.SequenceEqual(GetEndConnectivity(rigidArms.Item1).Connectivity))
                    {
                        NotificationService.Notify(new ImportNotificationArgs(
                            typeof(RigidArm).Name));
                        continue;
                    }

                    // Start connectivity follows the slave hinge and end connectivity the master
                    // hinge, because links run from the slave to the master.
                    rigidArms.Item2.StartConnectivity = GetStartConnectivity(rigidArms.Item1);
                    rigidArms.Item2.EndConnectivity = GetEndConnectivity(rigidArms.Item1);
                    rigidArms.Item2?.Modify();

                    if (rigidArms.Item3 == EntityState.Update)
                    {
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Rigid_Arm_Updated,
                            rigidArms.Item2.StartNode.Label.Number, rigidArms.Item2.EndNode.Label.Number));
                    }

                    if (rigidArms.Item3 == EntityState.Update || rigidArms.Item3 == EntityState.New)
                    {
                        NotificationService.Notify(new ImportNotificationArgs(
                            typeof(RigidArm).Name, true));
                        // DeleteRigidArms later reads RigidArmDetail objects back as old objects,
                        // matching them to current arms by master and slave node names and
                        // locating their nodes from stored coordinates.
                        Synchronization.AddRigidArmDetail(rigidArms.Item1, rigidArms.Item1.MasterNode,
                            rigidArms.Item1.SlaveNode);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one arm is reported with the link's ID, or null if there is no
                    // link, and the loop goes on to the remaining arms.
                    StatusReporter.ReportError(string.Format(Resources.Resources.Modification_Failed,
                        rigidArms.Item2?.ID.ID, ex.Message));
                    NotificationService.Notify(new ImportNotificationArgs(typeof(RigidArm).Name, false));
                }

                // The post-increment reports the count from before this arm: starting at 10, the
                // first arm reports 10 and the next reports 11.
                NotifyProgress(currentlyProcessed++, totalUnits, Resources.Resources.Status_Updating_Rigid_Arms);
            }
        }

        private void DeleteRigidArms()
        {
            // Deletion runs only when rigid arms are not ignored and member deletion is switched
            // on.
            if (ExchangeSettings.IgnoreRigidArms || !ExchangeSettings.DeleteMembers)
            {
                return;
            }

            // An old detail is obsolete when no current rigid arm produces its Guid as master
            // name, dash, slave name. For example, an arm with master N1 and slave N2 keeps the
            // detail whose Guid is N1-N2.
            var obsoleteRigidArmDetails = Synchronization.GetOldObjects<RigidArmDetail>().Where(x =>
                !Project.RigidArms.Values.Cast<RigidArm>().Any(r => x.Guid.Equals($"{r.MasterNode.Name}-{r.SlaveNode.Name}")))
                .ToList();

            
            // Keyed by node label numbers, not positions as in GetRigidArms, because here nodes
            // are found again from stored coordinates. Of links with the same label pair, the
            // first one is used.
            var existingNodeLinks = TeklaAnalysis.Instance.EnumerateAnalysisNodeLinks(this.AnalysisModelName)
                .GroupBy(x => $"{x.StartNode.Label.Number}-{x.EndNode.Label.Number}")
                .ToDictionary(g => g.Key, g => g.First());

            foreach (var rigidArmDetail in obsoleteRigidArmDetails)
            {
                // MasterGuid and SlaveGuid hold node coordinates here; they are converted with
                // ToTeklaLength, as in GetRigidArms, so the same node lookup applies.
                var masterNode =
                    GetAnalysisNode(new Point
                    {
                        X = rigidArmDetail.MasterGuid.X.ToTeklaLength(),
                        Y = rigidArmDetail.MasterGuid.Y.ToTeklaLength(),
                        Z = rigidArmDetail.MasterGuid.Z.ToTeklaLength()
                    });

                var slaveNode = GetAnalysisNode(
                    new Point
                    {
                        X = rigidArmDetail.SlaveGuid.X.ToTeklaLength(),
                        Y = rigidArmDetail.SlaveGuid.Y.ToTeklaLength(),
                        Z = rigidArmDetail.SlaveGuid.Z.ToTeklaLength()
                    });              
                   
                // If either node can no longer be found in the analysis model, the detail is
                // skipped without any report.
                if (slaveNode != null && masterNode != null)
                {
                    var key = $"{masterNode.Label.Number}-{slaveNode.Label.Number}";

                    if (existingNodeLinks.ContainsKey(key))
                    {
                        existingNodeLinks[key].Delete();
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Rigid_Arm_Deleted,
                            masterNode.Label.Number, slaveNode.Label.Number));
                    }

                    // Both orientations are tried: links created by GetRigidArms run from slave to
                    // master, and the first key covers a link stored from master to slave. With
                    // master label 3 and slave label 7, keys 3-7 and 7-3 are both checked.
                    key = $"{slaveNode.Label.Number}-{masterNode.Label.Number}";

                    if (existingNodeLinks.ContainsKey(key))
                    {
                        existingNodeLinks[key].Delete();
                        StatusReporter.ReportStatus(string.Format(Resources.Resources.Rigid_Arm_Deleted,
                            slaveNode.Label.Number, masterNode.Label.Number));
                    }
                }               
            }
        }

        /// <summary>
        /// Lazily pairs each project rigid arm with an existing analysis link, or with a new link
        /// that is not yet inserted. The dictionary is built once, when enumeration starts, so
        /// links the caller inserts during the loop are not in it.
        /// </summary>
        private  IEnumerable<Tuple<RigidArm, AnalysisNodeLink, EntityState>> GetRigidArms()
        {
            // Keyed by start and end node positions. If two existing links share the same start
            // and end positions, the first one is used.
            var nodeLinks = TeklaAnalysis.Instance.EnumerateAnalysisNodeLinks(this.AnalysisModelName)
                .GroupBy(x => $"{x.StartNode.Position}-{x.EndNode.Position}")
                .ToDictionary(g => g.Key, g => g.First());
           
            // Entries that are not RigidArm are skipped without notice.
            foreach (object item in Project.RigidArms)
            {
                var rigidArm = item as RigidArm;
                if (rigidArm == null)
                {
                    continue;
                }

                var masterNodeLocation = new Point
                {
                    X = rigidArm.MasterNode.X.ToTeklaLength(),
                    Y = rigidArm.MasterNode.Y.ToTeklaLength(),
                    Z = rigidArm.MasterNode.Z.ToTeklaLength()
                };

                var masterAnalysisNode = GetAnalysisNode(masterNodeLocation);

                var slaveNodeLocation = new Point
                {
                    X = rigidArm.SlaveNode.X.ToTeklaLength(),
                    Y = rigidArm.SlaveNode.Y.ToTeklaLength(),
                    Z = rigidArm.SlaveNode.Z.ToTeklaLength()
                };
                var slaveAnalysisNode = GetAnalysisNode(slaveNodeLocation);

                // Arms whose nodes cannot be located are reported and not yielded, so
                // BuildRigidArms neither processes them nor advances progress for them.
                if (slaveAnalysisNode == null || masterAnalysisNode == null)
                {
                    StatusReporter.ReportError(string.Format(Resources.Resources.Rigid_Arm_Ignored,
                        rigidArm.Name));
                    NotificationService.Notify(new ImportNotificationArgs(typeof(RigidArm).Name));
                }
                else
                {

                    // Putting the slave position first matches the StartNode-EndNode key of links
                    // that start at the slave, as the new link below does.
                    var key = $"{slaveAnalysisNode.Position}-{masterAnalysisNode.Position}";

                    EntityState state;
                    AnalysisNodeLink nodeLink;

                    if (nodeLinks.ContainsKey(key))
                    {
                        nodeLink = nodeLinks[key];
                        state = EntityState.Update;
                    }
                    else
                    {
                        state = EntityState.New;
                        nodeLink = new AnalysisNodeLink()
                            {
                                StartNode = slaveAnalysisNode,
                                EndNode = masterAnalysisNode,
                                IsUserNodeLink = true,
                                AnalysisModelName = AnalysisModelName,
                                AnalysisObjectType = AnalysisObject.AnalysisObjectEnum.RIG_ARM,
                                IsUserConnectivity = true
                            };
                    }
                
                    yield return new Tuple<RigidArm, AnalysisNodeLink, EntityState>(rigidArm, nodeLink, state);
                }
            }
        }

        /// <summary>
        /// The end node is the master, so a hinge on the master frees the end connectivity; without
        /// one it is rigid.
        /// </summary>
        private AnalysisConnectivity GetEndConnectivity(RigidArm rigidArm)
        {
            if (!rigidArm.HingeOnMaster)
            {
                return SupportTypeConverter.GetRigidConditions();
            }

            return SupportTypeConverter.GetFreeConditions();
        }

        /// <summary>
        /// Mirrors GetEndConnectivity for the start node, which is the slave.
        /// </summary>
        private AnalysisConnectivity GetStartConnectivity(RigidArm rigidArm)
        {
            if (!rigidArm.HingeOnSlave)
            {
                return SupportTypeConverter.GetRigidConditions();
            }

            return SupportTypeConverter.GetFreeConditions();
        }
    }
}
