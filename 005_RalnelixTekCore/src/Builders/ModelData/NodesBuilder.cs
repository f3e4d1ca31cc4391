/*
 * Turns analysis nodes into project nodes and adds a nodal support to each node that has at least
 * one supported degree of freedom. Populate walks the analysis model's nodes, gets the matching
 * project node, notifies about it and calls AddNodalSupport. AddNodalSupport numbers the support
 * above every known ID and reuses the ID and name of an earlier support with the same Guid. The
 * IgnoreSupports setting turns the whole builder off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Core.Backup;
using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
using Ralnelix.Tek.Core.Converters;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;
using Tekla.Structures.Analysis;
using NodalSupport = Ralnelix.Structural.ModelData.NodalSupport;
using Project = Ralnelix.Structural.ModelData.Project;
using Support = Ralnelix.Structural.ModelData.Support;

namespace Ralnelix.Tek.Core.Builders.ModelData
{
    using Resources = Ralnelix.Tek.Resources.Resources;
    public class NodesBuilder : ModelBuilderBase
    {
        public NodesBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization) : base(componentProvider, synchronization)
        {

        }

        public override long GetWorkUnits()
        {
            // The total is the analysis node count, which matches the one progress step Populate
            // reports per node. It is zero when supports are ignored.
            return ExchangeSettings.IgnoreSupports ? 0 : TeklaAnalysis.Instance.GetObjectsCount(AnalysisModelName, "AnalysisNodes");
        }

        public override void Populate(Project project, long currentUnits, long totalUnits)
        {
            if (ExchangeSettings.IgnoreSupports)
            {
                return;
            }

            var analysisNodes = TeklaAnalysis.Instance.EnumerateAnalysisNodes(AnalysisModelName);
            foreach (var anl in analysisNodes)
            {
                if (anl != null)
                {
                    var nodeTuple = anl.GetXyzTuple();
                    // A selected export uses GetNode, while a full export calls CreateOrGetNode
                    // with a fresh Node. A null result skips both the notification and the
                    // support.
                    var pNode = IsSelectedExport ?
                        nodeTuple.GetNode(project) :
                        nodeTuple.CreateOrGetNode(project, new Ralnelix.Structural.ModelData.Node());
                    if (pNode != null)
                    {
                        Notify(string.Format(Resources.Node_Created, anl.Label.Number, pNode.Name),
                            pNode.GetType().Name.GetDisplayNameForEntity(), pNode, anl.ID.ID, anl.ID.GUID);
                        AddNodalSupport(project, anl, pNode);
                    }
                }

                // Progress advances for every enumerated entry, null ones included, so the count
                // stays in step with GetWorkUnits.
                NotifyProgress(currentUnits++, totalUnits, Resources.Status_Exporting_Analysis_Nodes);
            }
        }

        List<SupportDetail> _existingSupports;
        private List<SupportDetail> ExistingSupports
        {
            // Old support details are read from the synchronization once and then cached for the
            // life of this builder.
            get { return _existingSupports ?? (_existingSupports = Synchronization.GetOldObjects<SupportDetail>().ToList()); }
        }

        private void AddNodalSupport(Project project, global::Tekla.Structures.Analysis.AnalysisNode analysisNode, Ralnelix.Structural.ModelData.Node pNode)
        {
            SupportCoordinateType[] tSupport = analysisNode.Support.Support.ToList().Select(x => x.GetSupportCoordinateType()).ToArray();
            var spring = analysisNode.Support.Spring.ToList();

            // Six condition entries and six stiffness entries are required: indexes 0 to 2 hold
            // translations and 3 to 5 hold rotations. A node that is free in every direction gets
            // no support.
            if (tSupport.Length < 6 || spring.Count < 6 || tSupport.All(x => x == SupportCoordinateType.NotSupported))
            {
                return;
            }

            var start = ExistingSupports.Any() ? ExistingSupports.Max(x => x.Id) + 1 : 1;
            // The new ID exceeds both the old supports and the current ones. For example, an old
            // maximum of 7 and a project maximum of 3 give max(8, 4) = 8. The name is padded to
            // four digits, so 8 becomes NS-0008.
            var nodalSupportId = Math.Max((project.NodalSupports.Any() ? project.NodalSupports.Values.Cast<NodalSupport>().Max(x => x.Id) + 1 : 1), start);

            var pSupport = new Ralnelix.Structural.ModelData.NodalSupport(nodalSupportId, string.Format("NS-{0:#######0000}", nodalSupportId), pNode)
            {
                X = tSupport[0],
                Y = tSupport[1],
                Z = tSupport[2],

                RX = tSupport[3],
                RY = tSupport[4],
                RZ = tSupport[5],

                StiffnessX = spring[0],
                StiffnessY = spring[1],
                StiffnessZ = spring[2],

                StiffnessRX = spring[3],
                StiffnessRY = spring[4],
                StiffnessRZ = spring[5]
            };

            var detail = pSupport.GetDetails(pSupport.Node.Name);
            var existingSupport = ExistingSupports.FirstOrDefault(x => x.Guid.Equals(detail.Guid));
            // A support whose Guid matches an old detail takes that detail's Id and Name in place
            // of the new ones.
            if (existingSupport != null)
            {
                pSupport.Id = existingSupport.Id;
                pSupport.Name = existingSupport.Name;
            }

            project.NodalSupports.Add(pSupport);
            NotifyAndSync(string.Format(Resources.Support_Created, pSupport.Name, pNode.Name), pSupport.GetType().Name.GetDisplayNameForEntity(), pSupport, analysisNode.ID.ID, pNode.Name);
        }
    }
}
