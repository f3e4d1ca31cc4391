/*
 * Extension methods that classify materials. GetMaterialType turns a free-text type name into the
 * MaterialType enum. The IsSteel and IsConcrete overloads answer the same question for a Material,
 * a raw string or an enum value, and the Material overloads pass its Type on to whichever overload
 * matches that property's type.
 */
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class MaterialTypeConverter
    {
        public static MaterialType GetMaterialType(this string materialType)
        {
            // Lowering first makes the match case-insensitive, so "STEEL" gives Steel; a null
            // string throws here. Only the spaced form "reinforcement steel" maps to
            // ReinforcementSteel: "ReinforcementSteel" lowers to "reinforcementsteel", matches no
            // case and ends as Unknown, as do "aluminium" and any other text.
            switch (materialType.ToLowerInvariant())
            {
                case "concrete":
                    return MaterialType.Concrete;
                case "steel":
                    return MaterialType.Steel;
                case "timber":
                    return MaterialType.Timber;
                case "unknown":
                    return MaterialType.Unknown;
                case "general":
                    return MaterialType.General;
                case "reinforcement steel":
                    return MaterialType.ReinforcementSteel;
                default:
                    return MaterialType.Unknown;
            }
        }

        public static bool IsSteel(this Material material)
        {
            return material.Type.IsSteel();
        }

        public static bool IsSteel(this string materialType)
        {
            // Compares against the enum member's name "Steel" ignoring case, so "steel" is true
            // but "Reinforcement Steel" is false; a null receiver throws.
            return materialType.Equals(MaterialType.Steel.ToString(), System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSteel(this MaterialType materialType)
        {
            return materialType == MaterialType.Steel;
        }

        public static bool IsConcrete(this Material material)
        {
            return material.Type.IsConcrete();
        }

        public static bool IsConcrete(this string materialType)
        {
            return materialType.Equals(MaterialType.Concrete.ToString(), System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsConcrete(this MaterialType materialType)
        {
            return materialType == MaterialType.Concrete;
        }
    }
}
