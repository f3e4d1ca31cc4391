/*
 * Exports analysis node links as project rigid arms between a slave node at the link's start and a
 * master node at its end. Its work units are the count of "AnalysisNodeLinks" objects in the
 * analysis model. Nothing is exported when there are no links or the settings ask to ignore rigid
 * arms. Each exported arm is added to the project, reported, passed to the synchronization object
 * and counted towards progress.
 */
namespace Ralnelix.Tek.Core.Builders.ModelData
{
    #region Namespaces

    using System.Linq;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Resources;
    using global::Tekla.Structures.Analysis;

    #endregion

    public class RegidArmsBuilder : ModelBuilderBase
    {
        public RegidArmsBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization) : base(componentProvider, synchronization)
        {
        }
        public override long GetWorkUnits()
        {
            return TeklaAnalysis.Instance.GetObjectsCount(AnalysisModelName, "AnalysisNodeLinks");
        }

        public override void Populate(Project project, long currentUnits, long totalUnits)
        {
            var nodelinks = TeklaAnalysis.Instance.EnumerateAnalysisNodeLinks(AnalysisModelName).ToList();
            if (!nodelinks.Any() || ExchangeSettings.IgnoreRigidArms)
            {
                return;
            }
            foreach (var aNode in nodelinks.Select(aNode => aNode).Where(x => x != null))
            {
                // An end counts as hinged if any of its connectivity entries is not Fixed; only an
                // end that is fixed in every entry gives false.
                var startHinged = aNode.StartConnectivity.Connectivity.Any(x => x != AnalysisConnectivity.ConnectivityEnum.Fixed);
                var endHinged = aNode.EndConnectivity.Connectivity.Any(x => x != AnalysisConnectivity.ConnectivityEnum.Fixed);

                // The id is taken before the Selected-mode check, but a skipped link never adds an
                // arm, so ids stay contiguous.
                var currentProjectArm = new RigidArm { Id = project.RigidArms.Count + 1, HingeOnSlave = startHinged, HingeOnMaster = endHinged };

                if (ExchangeSettings.ExportMode == ExportMode.Selected)
                {
                    // In Selected mode both ends must match existing project nodes within 0.0001;
                    // if either is missing the link is skipped, so arms only join nodes already
                    // exported.
                    var existingSlaveNode = NodeHelper.Get(project, aNode.StartNode.Position.X, aNode.StartNode.Position.Y, aNode.StartNode.Position.Z, 0.0001);
                    var existingMasterNode = NodeHelper.Get(project, aNode.EndNode.Position.X, aNode.EndNode.Position.Y, aNode.EndNode.Position.Z, 0.0001);
                    if (existingSlaveNode == null || existingMasterNode == null)
                    {
                        continue;
                    }
                }

                // CreateOrGetNode is given the arm as well as the coordinates, so a node can be
                // reused or created for it.
                var slaveNode = PositionConverters.CreateOrGetNode(aNode.StartNode.GetXyzTuple(), project, currentProjectArm);
                var masterNode = PositionConverters.CreateOrGetNode(aNode.EndNode.GetXyzTuple(), project, currentProjectArm);

                // The name follows the id, e.g. id 3 gives "RA-3".
                currentProjectArm.Name = $"RA-{currentProjectArm.Id}";
                currentProjectArm.SlaveNode = slaveNode;
                currentProjectArm.MasterNode = masterNode;

                project.RigidArms.Add(currentProjectArm);
                StatusReporter.ReportStatus(string.Format(Resources.Rigid_Arm_Created, currentProjectArm.MasterNode.Name, currentProjectArm.SlaveNode.Name));
                NotificationService.Notify(new ExportNotificationArgs(typeof(RigidArm).Name, true));
                Synchronization.AddRigidArmDetail(currentProjectArm, currentProjectArm.MasterNode, currentProjectArm.SlaveNode);
                // The post-increment reports the starting offset for the first arm, then offset +
                // 1, and so on; skipped links do not advance progress.
                NotifyProgress(currentUnits++, totalUnits, Resources.Status_Exporting_Rigid_Arms);
            }
        }

    }
}
