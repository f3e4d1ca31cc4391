/*
 * Area load tied to a 2D member by name and id; it keeps only the base defaults.
 */
namespace Ralnelix.Structural.ModelData
{
    public class AreaLoadMember2d: AreaLoadBase
    {
        public string Member2dName
        {
            get;
            set;
        }

        public int Member2dId
        {
            get;
            set;
        }

        public AreaLoadMember2d()
        {
        }
    }
}
