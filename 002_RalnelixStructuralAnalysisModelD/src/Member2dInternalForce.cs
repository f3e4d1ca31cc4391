/*
 * Holds one row of 2D member internal forces: the member, section and load combination as strings,
 * the moments Mx, My and Mxy, and the shears Vx and Vy. The values are stored as given, with no
 * computation or checks.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Member2dInternalForce : ProjectObjectBase
    {
        private string member;
        private string loadCombination;

        /// <summary>
        /// Section is a plain string, so it is not linked to any CrossSection object here.
        /// </summary>
        private string section;

        private double mx;
        private double my;
        private double mxy;
        private double vx;
        private double vy;

        #region Public Properties

        public string Member
        {
            get
            {
                return member;
            }
            set
            {
                member = value;
            }
        }

        public string LoadCombination
        {
            get
            {
                return loadCombination;
            }
            set
            {
                loadCombination = value;
            }
        }

        public string Section
        {
            get
            {
                return section;
            }
            set
            {
                section = value;
            }
        }

        public double Mx
        {
            get
            {
                return mx;
            }
            set
            {
                mx = value;
            }
        }

        public double My
        {
            get
            {
                return my;
            }
            set
            {
                my = value;
            }
        }

        public double Mxy
        {
            get
            {
                return mxy;
            }
            set
            {
                mxy = value;
            }
        }

        public double Vx
        {
            get
            {
                return vx;
            }
            set
            {
                vx = value;
            }
        }

        public double Vy
        {
            get
            {
                return vy;
            }
            set
            {
                vy = value;
            }
        }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Leaves the strings null and every force value 0.
        /// </summary>
        public Member2dInternalForce() { }

        /// <summary>
        /// Argument order differs from the field order: section comes before loadCombination, so
        /// positional callers must pass the section third.
        /// </summary>
        public Member2dInternalForce(int id, string member, string section, string loadCombination, double mx, double my, double mxy, double vx, double vy)
        {
            this.Id = id;
            // The name is built from the id; id 12 gives "Member2dInternalForce12".
            this.Name = "Member2dInternalForce" + id.ToString();
            this.member = member;
            this.section = section;
            this.loadCombination = loadCombination;
            this.mx = mx;
            this.my = my;
            this.mxy = mxy;
            this.vx = vx;
            this.vy = vy;
        }

        #endregion
    }
}
