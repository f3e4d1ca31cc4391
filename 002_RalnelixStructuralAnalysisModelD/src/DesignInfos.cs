/*
 * Stores DesignInfo objects in the shared project collection base, either as given or built from
 * an id, member and status and then returned to the caller.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class DesignInfos : ProjectCollectionBase
    {
        public void Add(DesignInfo designInfo)
        {
            base.Add(designInfo);
        }

        public DesignInfo Add(Int32 id, String member, String status)
        {
            DesignInfo designInfo = new DesignInfo(id, member, status);
            base.Add(designInfo);
            return designInfo;
        }
    }
}
