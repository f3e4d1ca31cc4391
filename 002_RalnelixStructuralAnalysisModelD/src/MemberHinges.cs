/*
 * Stores member hinges and builds them from an id, the member, the hinge position and a
 * SupportCoordinateType for each of the six components Ux, Uy, Uz, FiX, FiY and FiZ.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MemberHinges : ProjectCollectionBase
    {
        public void Add(MemberHinge fb)
        {
            base.Add(fb);
        }

        public MemberHinge Add(Int32 id, Member member,
                                    HingePosition position,
                                    SupportCoordinateType ux, SupportCoordinateType uy, SupportCoordinateType uz,
                                    SupportCoordinateType fix, SupportCoordinateType fiy, SupportCoordinateType fiz)
        {
            MemberHinge memberHinge = new MemberHinge(id);

            memberHinge.Member = member;
            memberHinge.Position = position;

            // The three U values are set first, then the three Fi values; each argument goes to
            // the property with the same letters.
            memberHinge.Ux = ux;
            memberHinge.Uy = uy;
            memberHinge.Uz = uz;

            memberHinge.FiX = fix;
            memberHinge.FiY = fiy;
            memberHinge.FiZ = fiz;

            base.Add(memberHinge);

            return memberHinge;
        }
    }
}
