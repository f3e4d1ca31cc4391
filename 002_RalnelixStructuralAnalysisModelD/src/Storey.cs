/*
 * Describes a building storey by its bottom elevation and height, and by how members are allocated
 * to it. Each StoreyAllocation refers to one allocated item by its type, id and reference name.
 */
using System.Collections.Generic;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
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
        /// This list is not created here, so it stays null until a caller assigns it.
        /// </summary>
        public List<StoreyAllocation> StoreyAllocations { get; set; }
    }

    public class StoreyAllocation
    {
        public string Type { get; set; }
        public int Id { get; set; }
        public string Ref { get; set; }
        public string RefName { get; set; }
    }
}
