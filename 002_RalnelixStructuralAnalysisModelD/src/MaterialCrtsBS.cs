/*
 * Stores materials; the second Add builds a MaterialCrtBS from name, type, unit mass, Young's
 * modulus, Poisson coefficient and compressive strength and stores it without returning it.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MaterialCrtsBS : ProjectCollectionBase
    {
        /// <summary>
        /// Accepts any Material, not only MaterialCrtBS.
        /// </summary>
        public void Add(Material material)
        {
            base.Add(material);
        }

        public void Add(Int32 id, String materialName, String materialType, Double unitMass, Double youngsModulus, Double poissonCoeff, Double compressiveStrength)
        {
            MaterialCrtBS material = new MaterialCrtBS(id, materialName,
                                                        materialType, unitMass,
                                                        youngsModulus, poissonCoeff, compressiveStrength);
            base.Add(material);
        }
    }
}
