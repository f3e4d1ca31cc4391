/*
 * Foundation support on a slab, tied to a two-dimensional member and its support type.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class SlabFoundationSupport : ProjectObjectBase
    {
        public SlabSupportType SlabSupportType { get; set; }
        public Member2d Member2d { get; set; }   
        public SlabFoundationSupport()
        {
        }

        public SlabFoundationSupport(int id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Takes Id from the member and builds the name from it, so a member with Id 7 gives Id 7
        /// and name SS7. A null member throws at the first line.
        /// </summary>
        public SlabFoundationSupport(Member2d mem2D)
        {
            Id = mem2D.Id;
            Name = "SS" + mem2D.Id;
            Member2d = mem2D;
        }
    }
}
