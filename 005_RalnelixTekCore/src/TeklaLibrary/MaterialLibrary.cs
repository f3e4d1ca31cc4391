using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Interfaces.DataStructures;
using Tekla.Structures.Catalogs;

namespace Ralnelix.Tek.Core.TeklaLibrary
{
    /// <summary>
    /// The CAD host's material catalog.
    /// </summary>
    public class MaterialLibrary
    {
        private static MaterialLibrary _instance;

        public static MaterialLibrary Instance => _instance ?? (_instance = new MaterialLibrary());

        /// <summary>
        /// Each catalog item, named by its material name.
        /// </summary>
        public IEnumerable<TeklaEntity> GetObjects()
        {
            var items = new List<TeklaEntity>();
            var catalog = new CatalogHandler();
            if (!catalog.GetConnectionStatus())
            {
                return items;
            }

            var enumerator = catalog.GetMaterialItems();
            while (enumerator.MoveNext())
            {
                items.Add(new TeklaEntity { Name = enumerator.Current.MaterialName, TeklaItem = enumerator.Current });
            }

            return items;
        }

        /// <summary>
        /// The catalog as materials: the name, and the item type (e.g. "STEEL") as the type.
        /// </summary>
        public ProjectCollectionBase<Material> GetMaterials()
        {
            var materials = new ProjectCollectionBase<Material>();
            foreach (var item in GetObjects().Select(x => (MaterialItem)x.TeklaItem))
            {
                materials.Add(new Material(materials.CheckAndGetId(1), item.MaterialName) { Type = item.Type.ToString() });
            }

            return materials;
        }
    }
}
