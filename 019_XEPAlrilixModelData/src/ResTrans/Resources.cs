/*
 * Fixed English message texts. INVALID_ELEM ends with a space because its caller appends the
 * element name.
 */
namespace XEP_AlrilixModelData.ResTrans
{
    /// <summary>
    /// Messages of this part.
    /// </summary>
    internal static class Resources
    {
        internal static string INVALID_ELEM => "Invalid element: ";
        internal static string SECTION_ID_ERR => "No section ID is set for the internal forces.";
        internal static string EmdFile_Error_InvalidSetInSetSelectedByName => "Unknown section check name.";
    }
}
