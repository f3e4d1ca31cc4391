using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Line load defaults are a uniform distribution over the length.
    /// </summary>
    public class LineLoadBase : LoadBase
    {
        LineLoadDistribution distribution;
        public LineLoadDistribution Distribution
        {
            get { return distribution; }
            set { distribution = value; }
        }

        LineLoadLocation location;
        public LineLoadLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public LineLoadBase()
        {
            distribution = LineLoadDistribution.Uniform;
            location = LineLoadLocation.Length;
        }
    }


    /// <summary>
    /// Free line load class is defined here.
    /// </summary>
    public class LineLoadFree : LineLoadBase
    {
        PointLoadFreeSelect select;
        LoadValidity validity;
        Node start;
        Node end;
        PointLoadSystem system;
        double from;
        double to;

        /// <summary>
        /// On member line or between two points is it.
        /// </summary>
        public PointLoadFreeSelect Select
        {
            get { return select; }
            set { select = value; }
        }


        /// <summary>
        /// Validity of load
        /// </summary>
        public LoadValidity Validity
        {
            get { return validity; }
            set { validity = value; }
        }


        /// <summary>
        /// Start node of the free line load if 'between' of select is true.
        /// Set it to (0, 0, 0) otherwise.
        /// </summary>
        public Node  Start
        {
            get { return start; }
            set { start = value; }
        }


        /// <summary>
        /// End node of the free line load if 'between' of select is true.
        /// Set it to (0, 0, 0) otherwise.
        /// </summary>
        public Node  End
        {
          get { return end; }
            set { end = value; }
        }


        /// <summary>
        /// System to which the Points are specified.
        /// </summary>
        public PointLoadSystem System
        {
            get { return system; }
            set { system = value; }
        }


        /// <summary>
        /// From where the load is to be applied
        /// </summary>
        public double From
        {
           get { return from; }
            set { from = value; }
        }


        /// <summary>
        /// To where the load is to be applied.
        /// </summary>
        public double To
        {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// Defaults: Auto selection, ZeroZ validity, global coordinate system and start and end
        /// nodes built by the parameterless Node constructor; From and To stay 0.
        /// </summary>
        public LineLoadFree()
        {
            select = PointLoadFreeSelect.Auto;
            validity = LoadValidity.ZeroZ;
            start = new Node();
            end = new Node();
            system = PointLoadSystem.GCS;
        }
    }
}
