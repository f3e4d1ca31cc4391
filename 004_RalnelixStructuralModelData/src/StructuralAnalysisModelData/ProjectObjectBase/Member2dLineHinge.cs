/*
 * Line hinge on a 2D member, described by six SupportCoordinateType conditions Ux to FiZ, a
 * stiffness for each and an Edge number. CompareHinge and CompareHinges treat two hinges as equal
 * when the six conditions match, ignoring stiffnesses, Edge, Id and Name, so hinges that differ
 * only in stiffness compare equal.
 */
using Ralnelix.Structural.ModelData.Enums;
using System;
using System.Xml.Serialization;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    [Serializable]
    public class Member2dLineHinge : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Private Variables
        #endregion Private Variables

        #region Public Properties
        /// <summary>
        /// Member is left out of XML output, so after XmlSerializer deserialization it stays unset.
        /// </summary>
        [XmlIgnore]
        public Member2d Member { get; set; }
        public SupportCoordinateType Ux { get; set; }
        public SupportCoordinateType Uy { get; set; }
        public SupportCoordinateType Uz { get; set; }
        public SupportCoordinateType FiX { get; set; }
        public SupportCoordinateType FiY { get; set; }
        public SupportCoordinateType FiZ { get; set; }
        public double StiffnessUx { get; set; }
        public double StiffnessUy { get; set; }
        public double StiffnessUz { get; set; }
        public double StiffnessFiX { get; set; }
        public double StiffnessFiY { get; set; }
        public double StiffnessFiZ { get; set; }
        public int Edge { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Derives the name from the id, e.g. id 12 gives "LH12"; Name is set only here, so a later
        /// Id change keeps the old name.
        /// </summary>
        public Member2dLineHinge(int id)
        {
            Id = id;
            string name = "LH" + Id;
            Name = name;
        }

        /// <summary>
        /// A public parameterless constructor is what XmlSerializer uses to create instances; Copy
        /// also starts from it.
        /// </summary>
        public Member2dLineHinge()
        {
            Id = 0;
            Name = "Unknown";
        }


        #endregion Constructor

        /// <summary>
        /// Instance form: a null argument gives false, so x.CompareHinge(null) is false even though
        /// CompareHinges(null, null) is true.
        /// </summary>
        public bool CompareHinge(Member2dLineHinge hingeObj)
        {
            if (hingeObj != null)
            {
                return this.Ux == hingeObj.Ux && this.Uy == hingeObj.Uy && this.Uz == hingeObj.Uz &&
                this.FiX == hingeObj.FiX && this.FiY == hingeObj.FiY && this.FiZ == hingeObj.FiZ;
            }
            return false;
        }

        /// <summary>
        /// Static form handles nulls on both sides: both null is true, exactly one null is false,
        /// otherwise the six conditions decide.
        /// </summary>
        public static bool CompareHinges(Member2dLineHinge hinge1, Member2dLineHinge hinge2)
        {
            if (hinge1 == null && hinge2 == null)
                return true;
            else if (hinge1 != null && hinge2 != null)
            {
                return hinge1.Ux == hinge2.Ux && hinge1.Uy == hinge2.Uy && hinge1.Uz == hinge2.Uz &&
                       hinge1.FiX == hinge2.FiX && hinge1.FiY == hinge2.FiY && hinge1.FiZ == hinge2.FiZ;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies the condition types and stiffnesses. The copy gets Id 0, Name "Unknown", Edge 0,
        /// and no Member.
        /// </summary>
        public Member2dLineHinge Copy()
        {
            Member2dLineHinge hingeObj = new Member2dLineHinge();
            hingeObj.Ux = this.Ux;
            hingeObj.Uy = this.Uy;
            hingeObj.Uz = this.Uz;
            hingeObj.FiX = this.FiX;
            hingeObj.FiY = this.FiY;
            hingeObj.FiZ = this.FiZ;
            hingeObj.StiffnessUx = this.StiffnessUx;
            hingeObj.StiffnessUy = this.StiffnessUy;
            hingeObj.StiffnessUz = this.StiffnessUz;
            hingeObj.StiffnessFiX = this.StiffnessFiX;
            hingeObj.StiffnessFiY = this.StiffnessFiY;
            hingeObj.StiffnessFiZ = this.StiffnessFiZ;

            return hingeObj;
        }
    }
}
