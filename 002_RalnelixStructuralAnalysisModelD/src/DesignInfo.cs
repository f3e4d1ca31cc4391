/*
 * Holds design results for a member as plain text: a status message, a design case name, and
 * bending moment and shear force values at the beam's begin and end. Each is a string behind a
 * plain get/set property, with no parsing or checking.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class DesignInfo : ProjectObjectBase
    {
       
        private string status;
        private string designCase;
        private string moment_begin;
        private string moment_End;
        private string shearForce_begin;
        private string shearForce_end;


        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string DesignCase
        {
            get { return designCase; }
            set { designCase = value; }
        }

        public string MomentBegin
        {
            get { return moment_begin; }
            set { moment_begin = value; }
        }

        public string MomentEnd
        {
            get { return moment_End; }
            set { moment_End = value; }
        }

        public string ShearForceBegin
        {
            get { return shearForce_begin; }
            set { shearForce_begin = value; }
        }

        public string ShearForceEnd
        {
            get { return shearForce_end; }
            set { shearForce_end = value; }
        }

        public DesignInfo()
        {
            // The default status is set only here; every other field starts null.
            status = "The beam is not composite";
        }

        /// <summary>
        /// Sets the inherited Id and Name along with the status; the design case, moments and shear
        /// forces stay null until assigned.
        /// </summary>
        public DesignInfo(int id, string name, string status)
        {
            this.Id =id; 
            this.Name = name; 
            this.status = status;
        }
    }
}
