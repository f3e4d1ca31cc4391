/*
 * Design record for a composite beam that adds camber and stud results as strings; the
 * three-argument constructor stores member both as the inherited Name and as Member.
 */
namespace Ralnelix.Structural.ModelData
{
    public class CompositeBeamDesignInfo : DesignInfo
    {
        public string Member { get; set; }
        public string DesignedCamber { get; set; }
        public string DesignedStuds { get; set; }
        public CompositeBeamDesignInfo(int id, string member, string status)
            : base(id, member, status)
        {
            this.Member = member;
        }

        public CompositeBeamDesignInfo()
        {
        }

    }
}
