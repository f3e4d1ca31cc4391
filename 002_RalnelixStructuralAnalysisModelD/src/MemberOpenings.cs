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
            // Id is taken from the current count, for example 3 stored openings give Id 4; after
            // removals this can repeat an Id that is still in use.
            Int32 id = this.Count + 1;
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
