using System;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Tek.Utilities
{
    /// <summary>
    /// Reads a material's type text (Material.Type, a catalogue type) as a MaterialType. Unlike
    /// the exchange file's converter it takes every name of the enum, with or without spaces
    /// ("Reinforcement steel", "Rebar"), and gives Other for any other text.
    /// </summary>
    public static class MaterialTypeConverter
    {
        public static MaterialType GetMaterialType(this string materialType)
        {
            return Enum.TryParse((materialType ?? "").Replace(" ", ""), true, out MaterialType result)
                ? result
                : MaterialType.Other;
        }

        public static bool IsConcrete(this string materialType) => materialType.GetMaterialType() == MaterialType.Concrete;

        public static bool IsSteel(this Material material) => material != null && material.Type.GetMaterialType() == MaterialType.Steel;
    }
}
