using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    /// <summary>
    /// The cross-section mapping table: the user's section mappings and the general ones.
    /// </summary>
    public class CrossSectionMappingsTableViewModel : MappingsTableViewModelBase<CrossSectionMapping>
    {
        public CrossSectionMappingsTableViewModel(MapEntity mapEntity, ICrossSectionDatabase crossSectionDatabase)
        {
            CrossSectionDatabase = crossSectionDatabase;
            UserMappings = new ObservableCollection<CrossSectionMapping>(crossSectionDatabase.GetUserMappings());
            GeneralMappings = crossSectionDatabase.GetMappings().Where(x => x.MappingSource != MappingSource.User).ToList();
        }

        public ICrossSectionDatabase CrossSectionDatabase { get; }
        public override string Title => Resources.Resources.CrossSection_Mapping_Tables;

        /// <summary>
        /// The user file is rewritten with the rows left in the table, so deleted rows are gone.
        /// </summary>
        protected override void SaveMappings(List<CrossSectionMapping> mappings)
        {
            CrossSectionDatabase.SaveMappings(mappings, Locations.GetUserSectionMappingFile());
            CrossSectionDatabase.Clear();
        }
    }
}
