// Stand-in for the CAD host's Open API: Tekla.Structures.Model.UI View, ViewHandler, ModelViewEnumerator (the host's model views, in memory).
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class View
    {
        public enum DisplayOrientationType
        {
            PLANE = 0,
            THREE_D = 1
        }

        public Identifier Identifier { get; set; } = new Identifier();

        public string Name { get; set; } = string.Empty;

        public double ViewDepthUp { get; set; }

        public double ViewDepthDown { get; set; }

        public AABB WorkArea { get; set; } = new AABB();

        public CoordinateSystem ViewCoordinateSystem { get; set; } = new CoordinateSystem();

        public DisplayOrientationType DisplayType { get; set; }

        /// <summary>Adds the view to the model (not yet shown); false if it is there already.</summary>
        public bool Insert()
        {
            if (ViewStore.Views.Contains(this))
            {
                return false;
            }

            Identifier = ModelStore.NewIdentifier();
            ViewStore.Views.Add(this);
            return true;
        }

        /// <summary>Makes this the model's view of the same identifier.</summary>
        public bool Modify()
        {
            var index = ViewStore.Views.FindIndex(x => x.Identifier.ID == Identifier.ID && Identifier.ID > 0);
            if (index < 0)
            {
                return false;
            }

            ViewStore.Views[index] = this;
            return true;
        }
    }

    public static class ViewHandler
    {
        public static ModelViewEnumerator GetVisibleViews() => new ModelViewEnumerator(ViewStore.Views.Where(x => ViewStore.Visible.Contains(x.Identifier.ID)).ToList());

        /// <summary>
        /// In this stub the view is not redrawn; the call only reports whether the view's
        /// identifier is among the views opened by ShowView. In the host, RedrawView redraws the
        /// given view.
        /// </summary>
        public static bool RedrawView(View view) => ViewStore.Visible.Contains(view.Identifier.ID);

        /// <summary>Opens an inserted view.</summary>
        public static bool ShowView(View view)
        {
            if (view.Identifier.ID <= 0 || ViewStore.Views.All(x => x.Identifier.ID != view.Identifier.ID))
            {
                return false;
            }

            ViewStore.Visible.Add(view.Identifier.ID);
            return true;
        }
    }

    public class ModelViewEnumerator : ListEnumerator<View>
    {
        internal ModelViewEnumerator(List<View> views)
            : base(views)
        {
        }
    }

    internal static class ViewStore
    {
        internal static List<View> Views { get; } = new List<View>();

        internal static HashSet<int> Visible { get; } = new HashSet<int>();
    }
}
