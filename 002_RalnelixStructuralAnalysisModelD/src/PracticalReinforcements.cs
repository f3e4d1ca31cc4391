/*
 * A collection whose typed Add accepts a PracticalReinforcement and passes it straight to the base
 * collection's Add.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class PracticalReinforcements : ProjectCollectionBase
    {
        //------------------------------------------------------------------------------
        public void Add(PracticalReinforcement reinf)
        {
            base.Add(reinf);
        }
    }//class PracticalReinforcements
}//namespace Ralnelix.Structural.Analysis.ModelData
