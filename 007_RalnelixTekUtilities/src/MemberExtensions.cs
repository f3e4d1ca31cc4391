using Ralnelix.Structural.ModelData;

namespace Ralnelix.Tek.Utilities
{
    public static class MemberExtensions
    {
        /// <summary>
        /// True when the member runs downwards (its start node above its end node): such members
        /// are exchanged with their nodes in reverse order, so they run bottom up.
        /// </summary>
        public static bool ShouldReverseNodes(this Member member)
        {
            var start = member?.StartNode;
            var end = member?.EndNode;
            return start != null && end != null && start.Z > end.Z;
        }
    }
}
