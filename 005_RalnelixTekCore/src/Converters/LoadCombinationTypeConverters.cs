/*
 * Maps a Tekla analysis load-combination kind to the model-data combination type, with ULS as the
 * fallback.
 */
using Ralnelix.Structural.ModelData.Enums;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Converters
{
    public static class LoadCombinationTypeConverters
    {
        public static LoadCombinationType GetLoadCombinationType(this AnalysisLoadCombination.LoadCombinationEnum loadCombination)
        {
            switch (loadCombination)
            {
                case AnalysisLoadCombination.LoadCombinationEnum.ALS_B:
                    return LoadCombinationType.ULS;
                case AnalysisLoadCombination.LoadCombinationEnum.SLS_CHARACTERISTIC:
                    return LoadCombinationType.Rare;
                // Every value other than SLS_CHARACTERISTIC, including ALS_B, ends as ULS, so Rare
                // comes from that one case.
                default:
                    return LoadCombinationType.ULS;
            }
        }
    }
}
