/*
 * A storey is set by its bottom level and height, with flags for members at its top and bottom. It
 * also keeps a list of allocation entries that refer to other objects by type, id and name.
 */
using System.Collections.Generic;

namespace Ralnelix.Structural.ModelData
{
    public class Storey : ProjectObjectBase
    {
        public double ZBottom { get; set; }
        public double Height { get; set; }
        public AllocationType AllocationType { get; set; }
        public bool IncludeMembersOnTop { get; set; }
        public bool IncludeMembersOnBottom { get; set; }
        public bool CurrentUsedActivity { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it stays null until assigned.
        /// </summary>
        public List<StoreyAllocation> StoreyAllocations { get; set; }

        public Storey()
        {
        }
    }

    public class StoreyAllocation
    {
        public string Type { get; set; }
        public int Id { get; set; }
        public string Ref { get; set; }
        public string RefName { get; set; }

        public StoreyAllocation()
        {
        }
    }
}
