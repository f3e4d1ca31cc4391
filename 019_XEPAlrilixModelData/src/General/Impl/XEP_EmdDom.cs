using System.Collections.Generic;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// Hangs each line under the nearest line before it with a lower level, below a fake root.
    /// </summary>
    internal class XEP_EmdDom : IXEP_EmdDom
    {
        public IXEP_EmdLine Root { get; private set; }

        public void CreateDom(List<IXEP_EmdLine> linesEmd)
        {
            var root = new XEP_EmdLine();
            root.CreateFakeRoot();
            Root = root;

            var parents = new Stack<IXEP_EmdLine>();
            parents.Push(root);
            foreach (var line in linesEmd)
            {
                while (parents.Peek().IntendationLevel >= line.IntendationLevel)
                    parents.Pop();
                parents.Peek().Lines.Add(line);
                parents.Push(line);
            }
        }
    }
}
