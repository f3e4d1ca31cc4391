using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class  InternalEdges : ProjectCollectionBase
    {
        public void Add(Stiffener edge)
        {
            // Overwrites any name the edge already has with "ES" plus its Id, for example Id 7
            // gives "ES7".
            edge.Name = "ES" + edge.Id.ToString();
            base.Add(edge);
        }

        private const String MEMBER_NAME_FORMAT = "Member#{0:######00000}";
        private const String RIGIDLINK_NAME_FORMAT = "Link#{0:#####00000}";
    }
}
