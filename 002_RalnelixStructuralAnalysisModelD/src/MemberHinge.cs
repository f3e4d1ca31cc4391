/*
 * Describes a hinge on a member: its position, a constraint type for each of three translations
 * and three rotations, and a stiffness for each of those six directions. CompareHinge and
 * CompareHinges judge equality by the six constraint types alone. Position, stiffness, id and name
 * play no part in that test. Copy duplicates the settings into a new hinge without the member link
 * or identity. The member link is kept out of XML serialization.
 */
using System;
using System.Xml.Serialization;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class MemberHinge : ProjectObjectBase
    {
        /// <summary>
        /// Link to the owning member. It is not written to XML, so it is null after XML
        /// deserialization and must be set again.
        /// </summary>
        private Member member;
        private HingePosition position;

        private SupportCoordinateType ux;
        private SupportCoordinateType uy;
        private SupportCoordinateType uz;

        private SupportCoordinateType fiX;
        private SupportCoordinateType fiY;
        private SupportCoordinateType fiZ;

        /// <summary>
        /// The six stiffness values are copied by Copy but ignored by both compare methods.
        /// </summary>
        private double stiffnessUx;
        private double stiffnessUy;
        private double stiffnessUz;

        private double stiffnessFiX;
        private double stiffnessFiY;
        private double stiffnessFiZ;

        public MemberHinge(int id)
        {
            this.Id = id;
            // For example, id 5 gives the name "H5".
            string name = "H" + this.Id.ToString();
            this.Name = name;
        }

        /// <summary>
        /// Copy builds its result through this constructor, which is why a copy has id 0.
        /// </summary>
        public MemberHinge()
        {
            this.Id = 0;
            this.Name = "Unknown";
        }
        
      #region Public Properties
        [XmlIgnore]
        public Member Member
        {
            get { return member; }
            set { member = value; }
        }

        public HingePosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public SupportCoordinateType Ux
        {
            get { return ux; }
            set { ux = value; }
        }

        public SupportCoordinateType Uy
        {
            get { return uy; }
            set { uy = value; }
        }

        public SupportCoordinateType Uz
        {
            get { return uz; }
            set { uz = value; }
        }

        public SupportCoordinateType FiX
        {
            get { return fiX; }
            set { fiX = value; }
        }

        public SupportCoordinateType FiY
        {
            get { return fiY; }
            set { fiY = value; }
        }

        public SupportCoordinateType FiZ
        {
            get { return fiZ; }
            set { fiZ = value; }
        }

        public double StiffnessUx
        {
            get { return stiffnessUx; }
            set { stiffnessUx = value; }
        }

        public double StiffnessUy
        {
            get { return stiffnessUy; }
            set { stiffnessUy = value; }
        }

        public double StiffnessUz
        {
            get { return stiffnessUz; }
            set { stiffnessUz = value; }
        }

        public double StiffnessFiX
        {
            get { return stiffnessFiX; }
            set { stiffnessFiX = value; }
        }

        public double StiffnessFiY
        {
            get { return stiffnessFiY; }
            set { stiffnessFiY = value; }
        }

        public double StiffnessFiZ
        {
            get { return stiffnessFiZ; }
            set { stiffnessFiZ = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false for null. Otherwise returns true when all six constraint types match, so
        /// hinges with different positions or stiffnesses still count as equal.
        /// </summary>
        public bool CompareHinge(MemberHinge hingeObj)
        {
           return hingeObj == null ? false :
                                     ux == hingeObj.ux &&
                                     uy == hingeObj.uy &&
                                     uz == hingeObj.uz &&
                                     fiX == hingeObj.fiX &&
                                     fiY == hingeObj.fiY &&
                                     fiZ == hingeObj.fiZ;
        }

        /// <summary>
        /// Static form that also accepts two nulls: both null gives true and one null gives false.
        /// Otherwise it runs the same six-type check as CompareHinge.
        /// </summary>
        public static bool CompareHinges(MemberHinge hinge1, MemberHinge hinge2)
        {
            return hinge1 == null && hinge2 == null ? true :
                                                      hinge1 == null || hinge2 == null ? false :
                                                                                         hinge1.ux == hinge2.ux &&
                                                                                         hinge1.uy == hinge2.uy &&
                                                                                         hinge1.uz == hinge2.uz &&
                                                                                         hinge1.fiX == hinge2.fiX &&
                                                                                         hinge1.fiY == hinge2.fiY &&
                                                                                         hinge1.fiZ == hinge2.fiZ;
        }

        /// <summary>
        /// Copies position, constraint types and stiffness values; the member link stays null, and
        /// the copy gets id 0 with the name Unknown.
        /// </summary>
        public MemberHinge Copy()
        {
            MemberHinge memberHingeCopy = new MemberHinge();

            // Fields are set directly on the new object rather than through the properties. Member
            // is not assigned, which leaves it null.
            memberHingeCopy.position = position;

            memberHingeCopy.ux = ux;
            memberHingeCopy.uy = uy;
            memberHingeCopy.uz = uz;
            memberHingeCopy.fiX = fiX;
            memberHingeCopy.fiY = fiY;
            memberHingeCopy.fiZ = fiZ;
            memberHingeCopy.stiffnessUx = stiffnessUx;
            memberHingeCopy.stiffnessUy = stiffnessUy;
            memberHingeCopy.stiffnessUz = stiffnessUz;
            memberHingeCopy.stiffnessFiX = stiffnessFiX;
            memberHingeCopy.stiffnessFiY = stiffnessFiY;
            memberHingeCopy.stiffnessFiZ = stiffnessFiZ;

            return memberHingeCopy;
        }
        #endregion
    }
}
