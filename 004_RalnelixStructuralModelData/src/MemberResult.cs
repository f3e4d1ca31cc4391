namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Member result
    /// </summary>
    public class MemberResult
    {
        /// <summary>
        /// Name of the member
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// Identifier of the member
        /// </summary>
        public int MemberId { get; set; }

        /// <summary>
        /// The results are identified by both the member name and the member id.
        /// </summary>
        public LinearResult ResultsCollection { get; set; }

        public MemberResult()
        {
        }
    }
}
