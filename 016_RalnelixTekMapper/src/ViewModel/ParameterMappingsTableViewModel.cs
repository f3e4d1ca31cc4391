/*
 * Builds the parameter table from the parameter database. Every mapping the database returns goes
 * into the editable list, and the read-only list stays empty. Saving hands the remaining rows back
 * to the same database and logs their count.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// The parameter mapping table of the current model (all of it is the user's own).
    /// </summary>
    public class ParameterMappingsTableViewModel : MappingsTableViewModelBase<ParameterMapping>
    {
        public ParameterMappingsTableViewModel(MapEntity mapEntity, IParameterDatabase parameterDatabase, IStatusReporterService statusReporter)
        {
            ParameterDatabase = parameterDatabase;
            StatusReporter = statusReporter;
            // There is no source filter here, unlike the material and cross-section tables, so
            // every mapping is editable and can be deleted.
            UserMappings = new ObservableCollection<ParameterMapping>(parameterDatabase.GetMappings());
            // This is an empty list rather than null, so the general grid simply shows no rows.
            GeneralMappings = new List<ParameterMapping>();
        }

        public IParameterDatabase ParameterDatabase { get; }
        public IStatusReporterService StatusReporter { get; }
        public override string Title => Resources.Resources.Parameter_Mapping;

        protected override void SaveMappings(List<ParameterMapping> mappings)
        {
            // No file path is passed here, unlike the material table.
            ParameterDatabase.SaveMappings(mappings);
            ParameterDatabase.Clear();
            // As in the material table, the logged number is the row count, so 4 rows left logs 4.
            StatusReporter?.LogStatus($"{Resources.Resources.Parameter_Mapping}: {mappings.Count}");
        }
    }
}
