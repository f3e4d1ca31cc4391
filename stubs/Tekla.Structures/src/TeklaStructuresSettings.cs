// Stand-in for the CAD host's Open API: Tekla.Structures.TeklaStructuresSettings (advanced options).
using System;

namespace Tekla.Structures
{
    public static class TeklaStructuresSettings
    {
        /// <summary>
        /// Advanced options (XS_...) are read from the process environment, where the host keeps them.
        /// Returns false and leaves the value unchanged when the option is not set.
        /// </summary>
        public static bool GetAdvancedOption(string variableName, ref string value)
        {
            var option = Environment.GetEnvironmentVariable(variableName);
            if (option == null)
            {
                return false;
            }

            value = option;
            return true;
        }
    }
}
