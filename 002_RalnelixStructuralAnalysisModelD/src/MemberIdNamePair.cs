/*
 * Pairs a member id with its name; the parameterless constructor marks an unknown member with id
 * -1 and the name "*Unknown*".
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class MemberIdNamePair
    {
        public MemberIdNamePair()
        {
            MemberId = -1;
            MemberName = "*Unknown*";
        }

        public MemberIdNamePair(int memberId, string memberName)
        {
            this.MemberId = memberId;
            this.MemberName = memberName;
        }

        public int MemberId { get; set; }

        public string MemberName { get; set; }
    }
}
