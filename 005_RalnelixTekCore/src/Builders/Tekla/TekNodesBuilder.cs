/*
 * Creates Tekla analysis nodes for those project nodes that the analysis model does not already
 * have. Start prepares and selects the analysis model. Build then checks each project node's
 * coordinates against the existing nodes and inserts the missing ones in parallel. Commit does
 * nothing here.
 */
using System;
using System.Linq;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekNodesBuilder : TeklaBuilderBase
    {
        #region Constructors
        public TekNodesBuilder(IComponentProvider componentProvider, Ralnelix.Structural.ModelData.Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }
        #endregion

        #region IDataBuilder methods
        public override void Start()
        {
            CreateAnalysisModel();
            SelectAnalyticalModel();
        }

        public override long GetWorkUnits()
        {
            return 0;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            BuildNodes();
        }

        public override void Commit()
        {
        }
        #endregion

        private void BuildNodes()
        {
            // Existing nodes are keyed by point, so a match depends on the equality the Point type
            // defines; when the dictionary is null, every project node is inserted.
            var existingNodes = GetAnalysisNodesDictionary();
          
                // Nodes are handled in parallel, so inserts, status messages and notifications run
                // at the same time and their order is not fixed; Cast throws if a value is not a
                // Node.
                System.Threading.Tasks.Parallel
              .ForEach(this.Project.Nodes.Values.Cast<Ralnelix.Structural.ModelData.Node>(),
                       (node) =>
                       {
                           var n = new Ralnelix.Structural.ModelData.Geometry.Point() { X = node.X, Y = node.Y, Z = node.Z };
                           AnalysisNode analysisNode = (existingNodes != null && existingNodes.ContainsKey(n)) ? existingNodes[n] : null;

                           if (analysisNode == null)
                           {
                               // Each new node is flagged as both a user node and a user support,
                               // in the model named by AnalysisModelName.
                               new AnalysisNode()
                                   {
                                       Position = new Vector(n.X, n.Y, n.Z),
                                       AnalysisModelName = this.AnalysisModelName,
                                       IsUserNode = true,
                                       IsUserSupport = true
                                   }
                                   .Insert();
                               StatusReporter.ReportStatus(String.Format(Resources.Resources.Node_Inserted_At, n.X, n.Y, n.Z));
                               NotificationService.Notify(new ImportNotificationArgs("Nodes", true));
                           }
                       });

        }

    }
}
