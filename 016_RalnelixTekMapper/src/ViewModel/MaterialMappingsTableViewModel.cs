/*
 * Builds the material table from the material database. Every user mapping goes into the editable
 * list, but only general mappings whose source is Universal go into the read-only list. Saving
 * passes the rows left in the table to the database and logs how many there were.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// The material mapping table: the user's material mappings and the general ones of every
    /// national code.
    /// </summary>
    public class MaterialMappingsTableViewModel : MappingsTableViewModelBase<MaterialMapping>
    {
        public MaterialMappingsTableViewModel(IMaterialDatabase materialDatabase, IStatusReporterService statusReporter)
        {
            MaterialDatabase = materialDatabase;
            StatusReporter = statusReporter;
            UserMappings = new ObservableCollection<MaterialMapping>(materialDatabase.GetUserMappings());
            // Only Universal mappings are kept here, so a mapping of any other source is left out
            // of the read-only list.
            GeneralMappings = materialDatabase.GetMappings().Where(x => x.MappingSource == MappingSource.Universal).ToList();
        }

        public IMaterialDatabase MaterialDatabase { get; }
        public IStatusReporterService StatusReporter { get; }
        public override string Title => Resources.Resources.Material_Mapping_Tables;

        protected override void SaveMappings(List<MaterialMapping> mappings)
        {
            // The rows left after deletes go to the database together with the user material file
            // path, and the database is cleared afterwards.
            MaterialDatabase.SaveMappings(mappings, Locations.GetUserMaterialMappingFile());
            MaterialDatabase.Clear();
            // The log line ends in the row count, so deleting 2 of 5 rows logs 3. With no status
            // reporter nothing is logged.
            StatusReporter?.LogStatus($"{Resources.Resources.Material_Mapping_Tables}: {mappings.Count}");
        }
    }
}
