/*
 * Stores ReinforcmentLayerZoneData objects in the shared project collection base through a typed
 * Add.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class ReinforcmentLayerZoneDatas : ProjectCollectionBase
    {
        public void Add(ReinforcmentLayerZoneData reinforcmentLayerZoneDatas)
        {
            base.Add(reinforcmentLayerZoneDatas);
        }
    }
}
