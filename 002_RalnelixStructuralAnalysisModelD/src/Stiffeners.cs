/*
 * Stores stiffeners on members, building them either fully specified or from just an id and a
 * member, and naming each built one from its id.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Stiffeners : ProjectCollectionBase
    {
        /// <summary>
        /// The custom format pads the id to at least five digits, so id 42 gives "Stiffener#00042".
        /// </summary>
        private const String MEMBER_NAME_FORMAT = "Stiffener#{0:######00000}";
        /// <summary>
        /// Stores the stiffener under whatever name it already has; only the building overloads set
        /// a name.
        /// </summary>
        public void Add(Stiffener stiffener)
        {
            base.Add(stiffener);
        }

        public Stiffener Add(Int32 id, Member mem, Material material,
                                StiffenerThickness thickness, Double position,
                                CoordinateSystemType coordSys, Int32 repeat, Double deltaX)
        {
            Stiffener stiffener = new Stiffener(id, mem, material, thickness, position, coordSys, repeat, deltaX);
            stiffener.Name = string.Format(MEMBER_NAME_FORMAT, id);
            base.Add(stiffener);
            return stiffener;
        }

        public Stiffener Add(Int32 id, Member mem)
        {
            Stiffener stiffener = new Stiffener(id, mem);
            stiffener.Name = string.Format(MEMBER_NAME_FORMAT, id);
            base.Add(stiffener);
            return stiffener;
        }
    }
}
