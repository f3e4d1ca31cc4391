/*
 * Maps LoadCombination objects to and from the "Combinations" table by plugging accessors into the
 * shared DefinitionsBase machinery. Each combination carries four top-level parameters, and its
 * load cases are written as a nested SubTable of rows. On import, SetLoadCasesForCombination turns
 * those rows back into references to load cases already held in the project, so the project's load
 * cases must be filled in before combinations are read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class LoadCombinationsDefinition : DefinitionsBase<LoadCombination>
    {
        protected override string ContainerName { get; } = "DataSetTortetraTom.EP_LoadCombi.1";
        protected override string ContainerGuid { get; } = "{C0FBF7E1-4A71-11D4-AB86-00C06C452330}";


        public LoadCombinationsDefinition(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<LoadCombination> GetProjectCollection(Project project)
        {
            return project.LoadCombinations;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override Table<LoadCombination> GetParamMap()
        {
            return GetLoadCombinationsParamMap();
        }

        private Table<LoadCombination> GetLoadCombinationsParamMap()
        {
            // "Mater ID" is always exported as 0 and has no setter, so any imported value for it
            // is ignored.
            return new Table<LoadCombination>()
            {
                TableGuid = "93EF6040-AF33-4317-BFD5-40660715DBC8",
                Name = "Combinations",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new System.Collections.Generic.List<ParamDefinition<LoadCombination>>()
                {
                    new ParamDefinition<LoadCombination>(0, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project, pObject, val) => pObject.Name = val.ToString()),

                    new ParamDefinition<LoadCombination>(1, "Load Cases", ParamType.SubTable,
                        GetLoadCasesTableForCombination,
                        SetLoadCasesForCombination),

                    new ParamDefinition<LoadCombination>(2, "Mater ID", ParamType.Real,
                        pObj => 0,
                        null),

                    new ParamDefinition<LoadCombination>(3, "Type", ParamType.Enum,
                        pObj => pObj?.CombType,
                        (project, pObject, val) => pObject.CombType = (LoadCombinationType)val),
                }
            };
        }

        /// <summary>
        /// val is expected to be the parsed sub-table, keyed by row id; in each row's parameter
        /// list, entry 1 holds the coefficient and entry 2's value is used as the load-case name.
        /// </summary>
        private void SetLoadCasesForCombination(Project project, LoadCombination loadCombination, object val)
        {
            // The LoadCases collection is rebuilt from scratch on each import;
            // LoadCaseCombinations is only appended to here.
            loadCombination.LoadCases = new ProjectCollectionBase<LoadCase>();

            foreach (var combination in val as Dictionary<int, List<Parameter>>)
            {
                var loadCaseName = combination.Value[2].Value.ToString();

                // Rows with an empty name, or a name not found in project.LoadCases, are skipped
                // without an error, so a combination can import with fewer cases than its file
                // lists.
                if (!string.IsNullOrEmpty(loadCaseName) && project.LoadCases.ContainsKey(loadCaseName))
                {
                    loadCombination.LoadCases.Add(project.LoadCases[loadCaseName]);

                    // The invariant culture makes "1.35" parse as 1.35 whatever the machine's
                    // locale; a non-numeric value throws FormatException.
                    var combinationData = new CombinationData()
                    {
                        Coefficient = double.Parse(combination.Value[1].Value.ToString(), CultureInfo.InvariantCulture),
                        LoadCaseId = (project.LoadCases[loadCaseName]).Id,
                        LoadCaseName = loadCaseName
                    };

                    // The id comes from the project's load case, not from the file, so it matches
                    // the case that was just added to LoadCases.
                    loadCombination.LoadCaseCombinations.Add(combinationData);
                }
            }
        }

        private SubTable<LoadCombination> GetLoadCasesTableForCombination(LoadCombination loadCombination)
        {
            // Captured and incremented inside the Select; ToList runs it once, so rows are
            // numbered 0, 1, 2 in the order of LoadCaseCombinations.
            int rowId = 0;

            // Each getter closes over its own combination and ignores pObj; every setter is null
            // because import goes through SetLoadCasesForCombination instead.
            var loadCases = loadCombination.LoadCaseCombinations.Cast<CombinationData>().Select(combination => new Row<LoadCombination>()
            {
                Id = rowId++,
                Params = new List<ParamDefinition<LoadCombination>>()
                {
                    new ParamDefinition<LoadCombination>( 0, "Name", ParamType.String,
                        pObj => combination.LoadCaseName, null),

                    new ParamDefinition<LoadCombination>(1, "Coeff.", ParamType.Real,
                        pObj => combination.Coefficient, null),

                    new ParamDefinition<LoadCombination>( 2, "Load Case ID.", ParamType.Custom,
                        pObj => new List<CustomAttribute>
                        {
                            new CustomAttribute(XmlConstants.ReferenceIdElement, combination.LoadCaseId.ToString()),
                            new CustomAttribute(XmlConstants.ReferenceNameElement, combination.LoadCaseName)
                        }, null)
                }
            }).ToList();

            return new SubTable<LoadCombination>() { Rows = loadCases };
        }
    }
}
