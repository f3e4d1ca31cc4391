/*
 * A collection whose typed Add takes a SubSoil and hands it unchanged to the base Add.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SubSoils : ProjectCollectionBase
    {
        //------------------------------------------------------------------------------
        public void Add(SubSoil soil)
        {
            base.Add(soil);
        }

    }//class SubSoils
}//namespace Ralnelix.Structural.Analysis.ModelData
