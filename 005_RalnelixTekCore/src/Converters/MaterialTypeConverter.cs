/*
 * Maps material kinds from the Tekla catalog and from Tekla analysis materials onto one model-data
 * MaterialType. Each mapping recognises concrete, steel and one timber value, and sends every
 * other value to Other. The string form is taken from the mapped enum value and is not read from
 * the catalog enum.
 */
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Tekla.Structures.Analysis;
using Tekla.Structures.Catalogs;

namespace Ralnelix.Tek.Core.Converters
{
    public static class MaterialTypeConverter
    {
        public static MaterialType GetMaterialType(this MaterialItem.MaterialItemTypeEnum materialType)
        {
            switch (materialType)
            {
                case MaterialItem.MaterialItemTypeEnum.CONCRETE:
                    return MaterialType.Concrete;
                case MaterialItem.MaterialItemTypeEnum.STEEL:
                    return MaterialType.Steel;
                case MaterialItem.MaterialItemTypeEnum.TIMBER:
                    return MaterialType.Timber;
                default:
                    return MaterialType.Other;
            }
        }

        public static MaterialType GetMaterialType(this AnalysisMaterial.MaterialTypeEnum materialType)
        {
            switch (materialType)
            {
                case AnalysisMaterial.MaterialTypeEnum.Concrete:
                    return MaterialType.Concrete;
                case AnalysisMaterial.MaterialTypeEnum.Steel:
                    return MaterialType.Steel;
                // Only Timber1 is read as timber here; any other analysis material value becomes
                // Other.
                case AnalysisMaterial.MaterialTypeEnum.Timber1:
                    return MaterialType.Timber;
                default:
                    return MaterialType.Other;
            }
        }

        /// <summary>
        /// The name comes from OwnName of the mapped type, so every catalog kind outside concrete,
        /// steel and timber gives the same Other name.
        /// </summary>
        public static string GetMaterialTypeString(this MaterialItem.MaterialItemTypeEnum materialType)
        {
            return materialType.GetMaterialType().OwnName();
        }
    }
}
