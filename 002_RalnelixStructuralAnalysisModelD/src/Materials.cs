/*
 * Keeps material definitions in the shared project collection; the two convenience overloads build
 * a Material from their arguments, store it through the same Add path and return it.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Materials : ProjectCollectionBase
    {
        public void Add(Material material)
        {
            base.Add(material);
        }

        public Material Add(int id, string name, double yieldStrength)
        {
            Material material = new Material(id, name, yieldStrength);
            this.Add(material);

            return material;
        }

        public Material Add(int id, string name, double yieldStrength, string type)
        {
            Material material = new Material(id, name, yieldStrength, type);
            this.Add(material);

            return material;
        }
    }
}
