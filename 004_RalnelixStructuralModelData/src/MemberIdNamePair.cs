using System;

namespace Ralnelix.Structural.ModelData
{   
    /// <summary>
    /// Member id and name pair
    /// </summary>
    [Serializable()]
    public class MemberIdNamePair
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MemberIdNamePair()
        {
            // An unset pair carries id -1 and the name "*Unknown*", so callers can tell it apart
            // from a real member id.
            this.MemberId = -1;
            this.MemberName = "*Unknown*";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="memberId">Member id</param>
        /// <param name="memberName">Member name</param>
        public MemberIdNamePair(int memberId, string memberName)
        {
            // The name is stored as passed and is not checked against the id or for null.
            this.MemberId = memberId;
            this.MemberName = memberName;
        }

        /// <summary>
        /// Member id
        /// </summary>
        public int MemberId { get; set; }

        /// <summary>
        /// Member name
        /// </summary>
        public string MemberName { get; set; }
    }
}
