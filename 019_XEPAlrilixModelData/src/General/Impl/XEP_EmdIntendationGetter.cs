/*
 * Turns the current nesting level into leading spaces for saved lines; level 3 gives six spaces.
 */
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// Two spaces per nesting level.
    /// </summary>
    internal class XEP_EmdIntendationGetter : IXEP_EmdIntendationGetter
    {
        public int IntendationLevel { get; set; }

        public string GetIntendation()
        {
            return new string(' ', 2 * IntendationLevel);
        }
    }
}
