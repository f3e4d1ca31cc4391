using System;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Member hinge question.
    /// </summary>
    [Serializable()]
    public class MemberHinge : ProjectObjectBase
    {       
        #region Ctor, Dtor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Id</param>
        public MemberHinge(int id)
        {
            // Name is always "H" followed by the id.
            this.Id = id;
            String name = "H" + this.Id;
            this.Name = name;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public MemberHinge()
        {
            // An instance built without an id has id 0 and the name "Unknown".
            this.Id = 0;
            this.Name = "Unknown";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Referred member
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Member Member { get; set; }

        /// <summary>
        /// Hinge location
        /// </summary>
        public HingePosition Position { get; set; }

        /// <summary>
        /// Translation in X direction
        /// </summary>
        public SupportCoordinateType Ux { get; set; }

        /// <summary>
        /// Translation in Y direction
        /// </summary>
        public SupportCoordinateType Uy { get; set; }

        /// <summary>
        /// Translation in Z direction
        /// </summary>
        public SupportCoordinateType Uz { get; set; }

        /// <summary>
        /// Rotation around X axis
        /// </summary>
        public SupportCoordinateType FiX { get; set; }

        /// <summary>
        /// Rotation around Y axis
        /// </summary>
        public SupportCoordinateType FiY { get; set; }

        /// <summary>
        /// Rotation around Z axis
        /// </summary>
        public SupportCoordinateType FiZ { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Ux, used in spring support
        /// </summary>
        public double StiffnessUx { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Uy, used in spring support
        /// </summary>
        public double StiffnessUy { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Uz, used in spring support
        /// </summary>
        public double StiffnessUz { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Fix, used in spring support
        /// </summary>
        public double StiffnessFiX { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Fiy, used in spring support
        /// </summary>
        public double StiffnessFiY { get; set; }

        /// <summary>
        /// Stiffness in translation coordinate Fiz, used in spring support
        /// </summary>
        public double StiffnessFiZ { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Comparing theis hinge with specified hinge
        /// </summary>
        /// <param name="hingeObj">Another hinge to compare with</param>
        /// <returns>True if the same, False otherwise</returns>
        public bool CompareHinge(MemberHinge hingeObj)
        {
            if (hingeObj != null)
            {
                // Only the six release types are compared; Position, the stiffness values and
                // Member do not take part.
                if (this.Ux != hingeObj.Ux
                    || this.Uy != hingeObj.Uy
                    || this.Uz != hingeObj.Uz
                    || this.FiX != hingeObj.FiX
                    || this.FiY != hingeObj.FiY
                    || this.FiZ != hingeObj.FiZ)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // A null argument always gives false, even though the static CompareHinges treats two
            // nulls as equal.
            return false;
        }

        /// <summary>
        /// Static method comparing two hinges
        /// </summary>
        /// <param name="hinge1">First hinge</param>
        /// <param name="hinge2">Second hinge</param>
        /// <returns>True - if hinges are equal, False - otherwise</returns>
        public static bool CompareHinges(MemberHinge hinge1, MemberHinge hinge2)
        {
            // Two null hinges count as equal, and a single null counts as unequal.
            if (hinge1 == null && hinge2 == null)
            {
                return true;
            }

            if (hinge1 != null && hinge2 != null)
            {
                if (hinge1.Ux != hinge2.Ux
                    || hinge1.Uy != hinge2.Uy
                    || hinge1.Uz != hinge2.Uz
                    || hinge1.FiX != hinge2.FiX
                    || hinge1.FiY != hinge2.FiY
                    || hinge1.FiZ != hinge2.FiZ)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Copy the hinge 
        /// </summary>
        /// <returns>Hinge copied</returns>
        public MemberHinge Copy()
        {
            // The copy has id 0 and the name "Unknown", and it has no Member. Stiffness values are
            // carried over with the release types.
            return new MemberHinge
            {
                Position = this.Position,
                Ux = this.Ux,
                Uy = this.Uy,
                Uz = this.Uz,
                FiX = this.FiX,
                FiY = this.FiY,
                FiZ = this.FiZ,
                StiffnessUx = this.StiffnessUx,
                StiffnessUy = this.StiffnessUy,
                StiffnessUz = this.StiffnessUz,
                StiffnessFiX = this.StiffnessFiX,
                StiffnessFiY = this.StiffnessFiY,
                StiffnessFiZ = this.StiffnessFiZ
            };
        }
        #endregion
    }
}
