/*
 * Collects load cases and builds new ones from their individual settings. A case is added only
 * when it names a load group.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadCases : ProjectCollectionBase
    {
        public void Add(LoadCase loadcase)
        {
            base.Add(loadcase);
        }
        /// <summary>
        /// Returns null without adding anything when loadGroupName is null or empty, and also
        /// returns null if any step in the block throws, so callers must check the result.
        /// LoadDirection is never set here and stays at its default value.
        /// </summary>
        public LoadCase Add(int id, string name, ActionType actionType, LoadType loadType, LoadSpecification spec, LoadDuration duration, string loadGroupName, int loadGroupId)
        {
            LoadCase newLoadCase = new LoadCase(id, name);
            newLoadCase.LoadType = loadType;
            newLoadCase.Specification = spec;
            newLoadCase.LoadDuration = duration;
            newLoadCase.ActionType = actionType;
            try
            {
                if (!string.IsNullOrEmpty(loadGroupName))
                {
                    newLoadCase.LoadGroupName = loadGroupName;
                    newLoadCase.LoadGroupID = loadGroupId;
                    base.Add(newLoadCase);
                    return newLoadCase;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// CheckAndGetId is called with 100 as the starting value, and its result becomes the id.
        /// The load case returned by Add is discarded, so a case dropped for an empty group name
        /// gives the caller no sign that it was not stored.
        /// </summary>
        public void Add(string name, ActionType actionType, LoadType loadType, LoadSpecification spec, LoadDuration duration, string loadGroupName, int loadGroupId)
        {
            int id = 100;
            id = CheckAndGetId(id);//to give unique i'd by this method
            Add(id, name, actionType, loadType, spec, duration, loadGroupName, loadGroupId);
        }
    }
}
