/*
 * Plain data records: ProjectDetails carries project-wide metadata and element counts, and
 * DesignInfo carries one design result with its status, design case, and begin and end moments and
 * shear forces, all held as strings.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
    public class ProjectDetails : ProjectObjectBase
    {
        public string LicenceName { get; set; }
        public string NationalCode { get; set; }
        public string Version { get; set; }
        public Enums.StructureType StructureType { get; set; }
        public int NoOfNodes { get; set; }
        public int NoOfBeams { get; set; }
        public int NoOfSlabs { get; set; }

    }
    public class DesignInfo : ProjectObjectBase
    {
        public string Status { get; set; }
        public string DesignCase { get; set; }
        public string MomentBegin { get; set; }
        public string MomentEnd { get; set; }
        public string ShearForceBegin { get; set; }
        public string ShearForceEnd { get; set; }
        /// <summary>
        /// Presets Status to the non-composite message, so CompositeBeamDesignInfo's parameterless
        /// constructor inherits that text too.
        /// </summary>
        public DesignInfo()
        {
            this.Status = "The beam is not composite";
        }
        public DesignInfo(int id, string name, string status)
        {
            this.Id = id;
            this.Name = name;
            this.Status = status;
        }
    }
}
