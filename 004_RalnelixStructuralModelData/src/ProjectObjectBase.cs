/*
 * Base for named project objects: an integer Id, a Name that starts as an empty string, and a
 * DisplayName that falls back to Name.
 */
namespace Ralnelix.Structural.ModelData
{
    public class ProjectObjectBase
    {
        #region Properties
        public int Id { get; set; }
        public string Name { get; set; }

        private string displayName;

        public string DisplayName
        {
            // An empty display name is replaced by Name and stored, so once read it no longer
            // follows later Name changes.
            get
            {
                if(string.IsNullOrEmpty(displayName))
                {
                    displayName = Name;
                }
                return displayName;
            }

            set { displayName = value; }
        }
        #endregion Properties

        #region Constructor
        public ProjectObjectBase()
        {
            Name = string.Empty;
        }
        #endregion Constructor
    }
}
