/*
 * Fits the first visible Tekla model view to the extents of the project's nodes, or creates and
 * shows a new 3D view when none is visible. Build reports half of its fixed ten work units before
 * the view update and half after it. Start and Commit do nothing because the view is written
 * directly through Insert and Modify.
 */
namespace Ralnelix.Tek.Core.Builders.Tekla
{
    using System;
    using System.Linq;
    using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;
    using Ralnelix.Structural.ModelData;
    using global::Tekla.Structures.Geometry3d;
    using global::Tekla.Structures.Model.UI;

    public class TekViewBuilder : TeklaBuilderBase
    {
        public TekViewBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        {
        }

        public override void Start()
        {
        }

        public override long GetWorkUnits()
        {
            // A fixed ten units, split five and five around the view update in Build.
            return 10;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            currentlyProcessed += 5;
            this.NotifyProgress(currentlyProcessed, totalUnits, Resources.Status_Updating_Tekla_View);
            this.CreateOrUpdateView();
            currentlyProcessed += 5;
            this.NotifyProgress(currentlyProcessed, totalUnits, Resources.Status_Updating_Tekla_View);
        }

        private void CreateOrUpdateView()
        {
            ModelViewEnumerator teklaViews = ViewHandler.GetVisibleViews();
            // With no nodes there are no extents, so the view is left unchanged while Build still
            // reports progress.
            if (!this.Project.Nodes.Any())
            {
                return;
            }

            // The margin is in Tekla length units, since it is added to converted coordinates.
            const int Offset = 5000;
            var maxZ = (this.Project.Nodes.Values.Cast<Node>().Max(x => x.Z)).ToTeklaLength() + Offset;
            // Minimums are clamped to at most zero, so the origin always lies inside the area. For
            // example, nodes with Z from 2000 to 8000 give maxZ 13000 and minZ -5000.
            var minZ = Math.Min(0, (this.Project.Nodes.Values.Cast<Node>().Min(x => x.Z)).ToTeklaLength()) - Offset;
            var maxY = (this.Project.Nodes.Values.Cast<Node>().Max(x => x.Y)).ToTeklaLength() + Offset;
            var minY = Math.Min(0, (this.Project.Nodes.Values.Cast<Node>().Min(x => x.Y)).ToTeklaLength()) - Offset;
            var maxX = (this.Project.Nodes.Values.Cast<Node>().Max(x => x.X)).ToTeklaLength() + Offset;
            var minX = Math.Min(0, (this.Project.Nodes.Values.Cast<Node>().Min(x => x.X)).ToTeklaLength()) - Offset;

            // The depths add a second margin to the extents: in the example above, viewDepthDown
            // is 10000 and viewDepthUp is 18000.
            double viewDepthDown = Math.Abs(minZ) + Offset;
            double viewDepthUp = Math.Abs(maxZ) + Offset;

            // Only the first visible view is adjusted. Its depths can only grow, because Math.Max
            // keeps the larger of the old and new values.
            if (teklaViews.MoveNext())
            {
                teklaViews.Current.ViewDepthDown = Math.Max(viewDepthDown, teklaViews.Current.ViewDepthDown);
                teklaViews.Current.ViewDepthUp = Math.Max(viewDepthUp, teklaViews.Current.ViewDepthUp);
                teklaViews.Current.WorkArea.MinPoint = new Point(minX, minY, minZ);
                teklaViews.Current.WorkArea.MaxPoint = new Point(maxX, maxY, maxZ);
                teklaViews.Current.DisplayType = View.DisplayOrientationType.THREE_D;
                teklaViews.Current.Modify();
                ViewHandler.RedrawView(teklaViews.Current);
                return;
            }

            var newView = new View
            {
                Name = "Tortetra Model View",
                ViewCoordinateSystem =
                {
                    AxisX = new Vector(1, 0, 0),
                    AxisY = new Vector(0, 1, 0)
                },
                WorkArea =
                {
                    MinPoint = new Point(minX, minY, minZ),
                    MaxPoint = new Point(maxX, maxY, maxZ)
                },
                ViewDepthUp = viewDepthUp,
                ViewDepthDown = viewDepthDown
            };
            // The work area is applied again after Insert and the display type is set to 3D, then
            // both are saved with Modify before the view is shown.
            newView.Insert();
            newView.WorkArea.MinPoint = new Point(minX, minY, minZ);
            newView.WorkArea.MaxPoint = new Point(maxX, maxY, maxZ);
            newView.DisplayType = View.DisplayOrientationType.THREE_D;
            newView.Modify();
            ViewHandler.ShowView(newView);
        }

        public override void Commit()
        {
        }
    }
}
