/*
 * Reads the CAD host's fixed-size library profiles through a new CatalogHandler on each call and
 * wraps each one as a TeklaEntity named by its profile name. Both methods give an empty list or
 * zero when the catalog does not answer.
 */
using System.Collections.Generic;
using Ralnelix.Tek.Interfaces.DataStructures;
using Tekla.Structures.Catalogs;

namespace Ralnelix.Tek.Core.TeklaLibrary
{
    /// <summary>
    /// The CAD host's library (fixed-size) profiles.
    /// </summary>
    public class ProfileLibrary
    {
        private static ProfileLibrary _instance;

        public static ProfileLibrary Instance => _instance ?? (_instance = new ProfileLibrary());

        /// <summary>
        /// Each library profile, named by its profile name.
        /// </summary>
        public IEnumerable<TeklaEntity> GetLibraryItems()
        {
            var items = new List<TeklaEntity>();
            var catalog = new CatalogHandler();
            if (!catalog.GetConnectionStatus())
            {
                return items;
            }

            var enumerator = catalog.GetLibraryProfileItems();
            while (enumerator.MoveNext())
            {
                // Only items of type LibraryProfileItem are kept, and any other enumerator entry
                // is skipped.
                if (enumerator.Current is LibraryProfileItem item)
                {
                    items.Add(new TeklaEntity { Name = item.ProfileName, TeklaItem = item });
                }
            }

            return items;
        }

        public int GetProfileItemsCount()
        {
            var catalog = new CatalogHandler();
            // The count is the enumerator's own size, taken without the type check that
            // GetLibraryItems applies.
            return catalog.GetConnectionStatus() ? catalog.GetLibraryProfileItems().GetSize() : 0;
        }
    }
}
