/*
 * Links a slab support type to the 2d member it is attached to. SlabFoundationSupports builds
 * supports directly from members or stores supports that were made elsewhere.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SlabFoundationSupport : ProjectObjectBase
    {
        private SlabSupportType slabSupportType;
        public SlabSupportType SlabSupportType
        {
            get { return slabSupportType; }
            set { slabSupportType = value; }
        }


        private Member2d member2d;
        /// <summary>
        /// Member 2d to which the slab foundation is attached.
        /// </summary>
        public Member2d Member2d
        {
            get { return member2d; }
            set { member2d = value; }
        }
        /// <summary>
        /// Leaves Id, Name and Member2d unset, so the caller has to fill them.
        /// </summary>
        public SlabFoundationSupport()
        { }
        public SlabFoundationSupport(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }
    }

    public class SlabFoundationSupports : ProjectCollectionBase
    {
        public void Add(SlabFoundationSupport slabFoundation)
        {
            base.Add(slabFoundation);
        }

        /// <summary>
        /// Creates and stores a support for a 2d member. The support takes the member's id, and its
        /// name is "SS" plus that id, so member 12 gives "SS12". The member must not be null,
        /// because its Id is read here.
        /// </summary>
        public SlabFoundationSupport Add(Member2d mem2d)
        {
            string name = "SS" + mem2d.Id.ToString();
            SlabFoundationSupport sfs = new SlabFoundationSupport(mem2d.Id, name);
            sfs.Member2d = mem2d;
            base.Add(sfs);
            return sfs;
        }
    }
}
