/*
 * Turns the CAD host's rebar catalog into a collection of rebar materials, with one Add for each
 * rebar item, each named by the item's grade and typed with the name of MaterialType.Rebar.
 */
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Tekla.Structures.Catalogs;

namespace Ralnelix.Tek.Core.TeklaLibrary
{
    /// <summary>
    /// The CAD host's rebar catalog.
    /// </summary>
    public class ReinforcementLibrary
    {
        private static ReinforcementLibrary _instance;

        public static ReinforcementLibrary Instance => _instance ?? (_instance = new ReinforcementLibrary());

        /// <summary>
        /// One rebar material for each grade in the catalog.
        /// </summary>
        public ProjectCollectionBase<Material> GetMaterials()
        {
            var materials = new ProjectCollectionBase<Material>();
            var catalog = new CatalogHandler();
            if (!catalog.GetConnectionStatus())
            {
                // When the catalog does not answer, the collection comes back empty rather than
                // null.
                return materials;
            }

            var enumerator = catalog.GetRebarItems();
            while (enumerator.MoveNext())
            {
                // nameof gives the member name "Rebar", so Type holds that fixed text for every
                // entry.
                materials.Add(new Material(materials.CheckAndGetId(1), enumerator.Current.Grade) { Type = nameof(MaterialType.Rebar) });
            }

            return materials;
        }
    }
}
