// Stand-in for the CAD host's Open API: Tekla.Structures.Catalogs (material, profile and rebar catalogs). The catalogs
// hold what was put into them with Insert; CatalogHandler enumerates them.
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Catalogs
{
    public class MaterialItem
    {
        public enum MaterialItemTypeEnum
        {
            STEEL = 1,
            CONCRETE = 2,
            TIMBER = 3
        }

        public string MaterialName { get; set; } = string.Empty;

        public MaterialItemTypeEnum Type { get; set; }

        /// <summary>Adds the material to the catalog; false when the name is there already.</summary>
        public bool Insert() => CatalogStore.Add(CatalogStore.Materials, this, x => x.MaterialName);
    }

    public abstract class ProfileItem
    {
        public enum ProfileItemTypeEnum
        {
            PROFILE_UNKNOWN = 0,
            PROFILE_I,
            PROFILE_L,
            PROFILE_Z,
            PROFILE_U,
            PROFILE_PL,
            PROFILE_D,
            PROFILE_PD,
            PROFILE_P,
            PROFILE_C,
            PROFILE_T,
            PROFILE_HK,
            PROFILE_HQ,
            PROFILE_ZZ,
            PROFILE_CC,
            PROFILE_CW,
            PROFILE_CU,
            PROFILE_EB,
            PROFILE_BF,
            PROFILE_SPD,
            PROFILE_EC,
            PROFILE_ED,
            PROFILE_EE,
            PROFILE_EF,
            PROFILE_EZ,
            PROFILE_EW,
            PROFILE_POLYGON_PLATE,
            PROFILE_ROD,
            PROFILE_LE,
            PROFILE_LU,
            PROFILE_LB,
            PROFILE_LL,
            PROFILE_LX,
            PROFILE_USER_PARAMETRIC,
            PROFILE_USER_DEFINED
        }

        public ProfileItemTypeEnum ProfileItemType { get; set; }
    }

    public class LibraryProfileItem : ProfileItem
    {
        public string ProfileName { get; set; } = string.Empty;

        /// <summary>Adds the profile to the catalog; false when the name is there already.</summary>
        public bool Insert() => CatalogStore.Add(CatalogStore.Profiles, this, x => x.ProfileName);
    }

    public class RebarItem
    {
        public string Grade { get; set; } = string.Empty;

        /// <summary>Adds the rebar to the catalog; false when the grade is there already.</summary>
        public bool Insert() => CatalogStore.Add(CatalogStore.Rebars, this, x => x.Grade);
    }

    public class CatalogHandler
    {
        /// <summary>The host is always running in the stand-in.</summary>
        public bool GetConnectionStatus() => true;

        public MaterialItemEnumerator GetMaterialItems() => new MaterialItemEnumerator(CatalogStore.Materials.ToList());

        public ProfileItemEnumerator GetLibraryProfileItems() => new ProfileItemEnumerator(CatalogStore.Profiles.Cast<ProfileItem>().ToList());

        public RebarItemEnumerator GetRebarItems() => new RebarItemEnumerator(CatalogStore.Rebars.ToList());
    }

    public class MaterialItemEnumerator : ListEnumerator<MaterialItem>
    {
        internal MaterialItemEnumerator(List<MaterialItem> items)
            : base(items)
        {
        }
    }

    public class ProfileItemEnumerator : ListEnumerator<ProfileItem>
    {
        internal ProfileItemEnumerator(List<ProfileItem> items)
            : base(items)
        {
        }

        public int GetSize() => Count;
    }

    public class RebarItemEnumerator : ListEnumerator<RebarItem>
    {
        internal RebarItemEnumerator(List<RebarItem> items)
            : base(items)
        {
        }
    }

    internal static class CatalogStore
    {
        internal static List<MaterialItem> Materials { get; } = new List<MaterialItem>();

        internal static List<LibraryProfileItem> Profiles { get; } = new List<LibraryProfileItem>();

        internal static List<RebarItem> Rebars { get; } = new List<RebarItem>();

        internal static bool Add<T>(List<T> catalog, T item, System.Func<T, string> key)
        {
            if (string.IsNullOrEmpty(key(item)) || catalog.Any(x => key(x) == key(item)))
            {
                return false;
            }

            catalog.Add(item);
            return true;
        }
    }
}
