using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class  InternalEdges : ProjectCollectionBase
    {
        public void Add(InternalEdge edge)
        {
            // Overwrites any name the edge already has with "IN" plus its Id, as the edge's
            // constructor names it, for example Id 121 gives "IN121".
            edge.Name = "IN" + edge.Id.ToString();
            base.Add(edge);
        }

        private const String MEMBER_NAME_FORMAT = "Member#{0:######00000}";
        private const String RIGIDLINK_NAME_FORMAT = "Link#{0:#####00000}";
    }
}
