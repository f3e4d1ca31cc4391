/*
 * One row of 2D member results: the values Mx, My, Mxy, Vx and Vy for a member, a section and a
 * load combination, each kept as a string. The full constructor copies every argument into its
 * property and derives Name from the id.
 */
namespace Ralnelix.Structural.ModelData
{
    public class Member2dInternalForce : ProjectObjectBase
    {
        public string Member { get; set; }

        public string LoadCombination { get; set; }

        /// <summary>
        /// Section title of bridge or tunnel members.
        /// </summary>
        public string Section { get; set; }

        public double Mx { get; set; }

        public double My { get; set; }

        public double Mxy { get; set; }

        public double Vx { get; set; }

        public double Vy { get; set; }

        public Member2dInternalForce()
        {
        }

        public Member2dInternalForce(
            int id, 
            string member, 
            string section,
            string loadCombination, 
            double mx, 
            double my, 
            double mxy, 
            double vx, 
            double vy)
        {
            this.Id = id;
            // Name is derived rather than passed in, so id 7 gives "Member2dInternalForce7"
            // whatever the member or section is.
            this.Name = "Member2dInternalForce" + id;
            this.Member = member;
            this.Section = section;
            this.LoadCombination = loadCombination;
            this.Mx = mx;
            this.My = my;
            this.Mxy = mxy;
            this.Vx = vx;
            this.Vy = vy;
        }
    }
}
