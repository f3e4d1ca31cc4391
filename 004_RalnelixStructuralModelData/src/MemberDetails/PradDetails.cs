/*
 * Element details entry wrapping one PracticalReinforcement, stored by PradDetailsCollection under
 * its Id.
 */
using System;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    public class PradDetails : ElementDetails
    {
        public PracticalReinforcement PracticalReinforcement { get; set; }
    }
}
