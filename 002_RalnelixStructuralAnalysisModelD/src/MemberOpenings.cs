using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MemberOpenings : ProjectCollectionBase
    {
        public void Add(MemberOpening memberOpening)
        {
            base.Add(memberOpening);
        }

        public MemberOpening Add(Member member, Double b, Double h, Double d, Double xDistance)
        {
            // Id is one more than the highest Id among the stored openings, so it does not
            // repeat an Id that is still in use.
            Int32 id = 1;
            foreach (MemberOpening opening in this)
            {
                if (opening.Id >= id)
                    id = opening.Id + 1;
            }
            MemberOpening memOpening = new MemberOpening(id);

            memOpening.Member = member;
            memOpening.B = b;
            memOpening.H = h;
            memOpening.D = d;
            memOpening.XDistance = xDistance;

            this.Add(memOpening);
            return memOpening;
        }
    }
}
