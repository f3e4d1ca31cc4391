/*
 * Reinforcement set with spacing limits and arrays of bar and shear layers, compared field by
 * field. IsEqualTo checks SMax and SMin within 0.001, then hands each array to a helper that walks
 * it index by index into the layer types' own IsEqualTo. Allocation, Id and Name take no part in
 * the comparison.
 */
using System;

namespace Ralnelix.Structural.ModelData
{
    [Serializable()]
    public class PracticalReinforcement : ProjectObjectBase
    {
        [System.Xml.Serialization.XmlIgnore()]
        public StructuralAnalysisModelData.ProjectObjectBase.Allocation Allocation { get; set; }

        public double SMax { get; set; }

        public double SMin { get; set; }

        public ReinfBarLayer[] ReinfBarLayers { get; set; }

        public ShearLayer[] ShearLayers { get; set; }

        public bool IsEqualTo(PracticalReinforcement prad)
        {
            bool result = false;

            // The && chain stops at the first mismatch, so layers are compared only once both
            // spacings agree; prad and the arrays on both sides must be non-null.
            if (Math.Abs(SMax - prad.SMax) < 0.001 && Math.Abs(SMin - prad.SMin) < 0.001 && IsCheckReinfBarLayersEqual(prad. ReinfBarLayers) && IsCheckShearLayersEqual(prad.ShearLayers))
            {
                result = true;
            }

            return result;
        }

        public bool IsCheckShearLayersEqual(ShearLayer[] pradShearLayers)
        {
            // Lengths must match first, which keeps the loop index valid for both arrays; two
            // empty arrays compare equal.
            if (ShearLayers.Length != pradShearLayers.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < pradShearLayers.Length; i++)
                {
                    ShearLayer shearLayer = pradShearLayers[i];
                    if (!ShearLayers[i].IsEqualTo(shearLayer))
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        public bool IsCheckReinfBarLayersEqual(ReinfBarLayer[] pradReinfBarLayers)
        {
            if (ReinfBarLayers.Length != pradReinfBarLayers.Length)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < pradReinfBarLayers.Length; i++)
                {
                    ReinfBarLayer reinfBarLayer = pradReinfBarLayers[i];
                    if (!ReinfBarLayers[i].IsEqualTo(reinfBarLayer))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }

}
