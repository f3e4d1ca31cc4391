/*
 * Load case found by id and name, with its action type, load group reference by name and id,
 * duration and direction.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LoadCase : ProjectObjectBase
    {
        public ActionType ActionType { get; set; }
        public string LoadGroupName { get; set; }
        public int LoadGroupID { get; set; }
        public LoadType LoadType { get; set; }//3D Models
        public LoadSpecification Specification { get; set; }//1D,2D Models
        public LoadDuration LoadDuration { get; set; }
        public LoadDirection LoadDirection { get; set; }

        public LoadCase()
        {
        }

        /// <summary>
        /// Sets only Id and Name. Every other property keeps its type default, and LoadGroupName
        /// stays null.
        /// </summary>
        public LoadCase(int id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
