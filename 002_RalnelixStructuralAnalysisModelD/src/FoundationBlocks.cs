/*
 * Stores foundation blocks, either given ready-made or built from an id, a material and the
 * dimensions A, B and H1.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class FoundationBlocks : ProjectCollectionBase
    {
        public void Add(FoundationBlock  fb)
        {
            base.Add(fb);
        }

        public FoundationBlock Add(Int32 id, Material material, Double a, Double b, Double h1)
        {
            // The name is "FB" plus the id, so id 7 gives "FB7".
            String name = "FB" + id.ToString();

            FoundationBlock foundationBlock = new FoundationBlock(id, name);
            foundationBlock.A = a;
            foundationBlock.B = b;
            foundationBlock.H1 = h1;

            foundationBlock.Material = material;

            base.Add(foundationBlock);

            return foundationBlock;
        }

    }
}
