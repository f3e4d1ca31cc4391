/*
 * Plain data for one load case: its id and name from ProjectObjectBase, plus action type, load
 * type, specification, duration, direction and its load group by both name and ID. Nothing in this
 * class keeps LoadGroupName and LoadGroupID in step; LoadCases.Add sets the two together.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadCase : ProjectObjectBase
    {
        private ActionType actionType;
        private string loadGroupName;
        private int loadGroupID;
        private LoadType loadType;
        private LoadSpecification specification;
        private LoadDuration loadDuration;
        private LoadDirection loadDirection;

        public ActionType ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }
        public string LoadGroupName
        {
            get { return loadGroupName; }
            set { loadGroupName = value; }
        }
        /// <summary>
        /// Get and Set Load Group ID for this
        /// </summary>
        public int LoadGroupID
        {
            get { return loadGroupID; }
            set { loadGroupID = value; }
        }
        public LoadType LoadType
        {
            get { return loadType; }
            set { loadType = value; }
        }
        public LoadSpecification Specification
        {
            get { return specification; }
            set { specification = value; }
        }
        public LoadDuration LoadDuration
        {
            get { return loadDuration; }
            set { loadDuration = value; }
        }
        public LoadDirection LoadDirection
        {
            get { return loadDirection; }
            set { loadDirection = value; }
        }
        public LoadCase()
        {

        }
        /// <summary>
        /// This constructor sets only the identity. Every enum property stays at its default and
        /// LoadGroupName stays null until a caller such as LoadCases.Add fills them.
        /// </summary>
        public LoadCase(int id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
