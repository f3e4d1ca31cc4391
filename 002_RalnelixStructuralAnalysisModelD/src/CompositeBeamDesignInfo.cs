/*
 * Holds design results for one composite beam on top of DesignInfo, adding a member name and text
 * values for designed camber and designed studs; the identifying constructor passes id, member and
 * status to the base and also keeps member in its own field.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class CompositeBeamDesignInfo : DesignInfo
    {
        private String member;
        public String Member
        {
            get { return this.member; }
            set { this.member = value; }
        }

        private String designedCamber;
        public String DesignedCamber
        {
            get { return this.designedCamber; }
            set { this.designedCamber = value; }
        }

        private String designedStuds;
        public String DesignedStuds
        {
            get { return this.designedStuds; }
            set { this.designedStuds = value; }
        }

        public CompositeBeamDesignInfo(Int32 id, String member, String status)
            : base(id, member, status)
        {
            this.member = member;
        }

        /// <summary>
        /// Leaves Member, DesignedCamber and DesignedStuds null.
        /// </summary>
        public CompositeBeamDesignInfo():base()
        {
        }
    }
}
