/*
 * Turns the model's load groups and the analysis model's load combinations into project load
 * groups, load cases and load combinations. Populate adds the standard load groups first, then one
 * load case per load group object, then combinations that refer to those cases. Each case is first
 * named "GroupName_ID" so combinations can find it by the group id suffix. Only after all
 * combinations are built is that suffix stripped from the case names. GetWorkUnits returns zero,
 * so this builder adds nothing to a progress total.
 */
namespace Ralnelix.Tek.Core.Builders.ModelData
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
    using Ralnelix.Tek.Core.Converters;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Core.Utilities;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Utilities;
    using global::Tekla.Structures.Model;

    #endregion


    public class LoadsSetupBuilder : ModelBuilderBase
    {
        public LoadsSetupBuilder(IComponentProvider componentProvider, ITortetraExchangeSynchronization synchronization) : base(componentProvider, synchronization)
        {
        }
        public override long GetWorkUnits()
        {
            return 0L;
        }

        public override void Populate(Project project, long currentUnits, long totalUnits)
        {
            // The load group container is the model object whose trimmed name equals the type name
            // "LoadGroup"; without it no load cases are added.
            var loadGroupContainerItem = ModelObjects?.FirstOrDefault(x => x.Name.Trim().Equals(typeof(global::Tekla.Structures.Model.LoadGroup).Name));
            // Runs before AddLoadCases so project.LoadGroups is already filled when
            // SetLoadGroupForLoadCase receives the project.
            AddLoadGroups(project);
            if (loadGroupContainerItem != null)
            {
                AddLoadCases(project, loadGroupContainerItem);
            }

            var loadCombinations = TeklaAnalysis.Instance.EnumerateAnalysisLoadCombinations(AnalysisModelName);
            if (loadCombinations != null)
            {
                AddLoadCombinations(project, loadCombinations);
            }
            // Must stay last, because AddLoadCombinations finds cases through the "_ID" suffix
            // that this step removes.
            FormatLoadCaseNames(project);
        }

        private void AddLoadCombinations(Project project, IEnumerable<global::Tekla.Structures.Analysis.AnalysisLoadCombination> loadCombinations)
        {
            foreach (var loadCombination in loadCombinations)
                if (loadCombination != null)
            {
                // Id is one past the current count, so combinations are numbered 1, 2, 3 in the
                // order they are added.
                var prloadCombination = new LoadCombination
                {
                    CombType = LoadCombinationTypeConverters.GetLoadCombinationType(loadCombination.Type),
                    Id = project.LoadCombinations.Count + 1,
                    Name = loadCombination.Name,
                    LoadCases = new ProjectCollectionBase<LoadCase>()
                };

                for (var i = 0; i < loadCombination.GroupIDs.Count; i++)
                {
                    var gi = loadCombination.GroupIDs[i];
                    // Group ids map to load cases through the "_{id}" suffix given in
                    // AddLoadCases; a group id with no matching case is skipped, and its safety
                    // factor along with it.
                    var loadcase = project.LoadCases.FirstOrDefaultWithKeyEndsWith($"_{gi}");
                    if (loadcase != null)
                    {
                        prloadCombination.LoadCases.Add(loadcase);
                        prloadCombination.LoadCaseCombinations.Add(new CombinationData
                        {
                            Coefficient = i < loadCombination.PartialSafetyFactors.Count ? loadCombination.PartialSafetyFactors[i] : 1,
                            LoadCaseId = loadcase.Id,
                            LoadCaseName = loadcase.Name
                        });
                    }
                }
                project.LoadCombinations.Add(prloadCombination);
            }
        }

        private void AddLoadGroups(Project project)
        {
            LoadGroupsGenerator.GenerateLoadGroupsForEuroCode().ForEach(x => project.LoadGroups.Add(x));
        }

        private void FormatLoadCaseNames(Project project)
        {

            foreach (var loadCase in project.LoadCases.Values)
            {
                if (loadCase != null)
                {
                    // Cuts the name at the last underscore, e.g. "Dead_12" becomes "Dead". A name
                    // with no underscore, or with one only at position 0 such as "_5", is left
                    // unchanged.
                    int index = loadCase.Name.LastIndexOf('_');
                    loadCase.Name = index > 0 ? loadCase.Name.Substring(0, index) : loadCase.Name;
                }
            }
        }

        private void AddLoadCases(Project project, TeklaModelObject loadGroupContainer)
        {
            int loadCaseId = 1;
            // Only children whose TeklaItem is a LoadGroup become load cases; other items are
            // skipped and do not use up an id.
            foreach (var loadGroup in loadGroupContainer.ModelObjects.Select(modelObject => new { modelObject, loadGroup = modelObject.TeklaItem as global::Tekla.Structures.Model.LoadGroup }).Where(a => a.loadGroup != null).Select(a => a.loadGroup))
            {
                var loadCase = new LoadCase
                {
                    Id = loadCaseId++,
                    Name = $"{loadGroup.GroupName}_{loadGroup.Identifier.ID}",
                    LoadDirection = DirectionConverters.GetLoadDirection(loadGroup.Direction)
                };

                LoadGroupsGenerator.SetLoadGroupForLoadCase(loadCase, project, loadGroup.GroupType);

                project.LoadCases.Add(loadCase);
            }
        }
    }
}
