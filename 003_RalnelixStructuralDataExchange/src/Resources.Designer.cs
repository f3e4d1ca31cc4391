namespace Ralnelix.Structural.DataExchange
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Ralnelix.Structural.DataExchange.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The definition document written into an exchange file when no definition file is set.
        /// </summary>
        internal static string DefinitionFile => ResourceManager.GetString("DefinitionFile");
    }
}
