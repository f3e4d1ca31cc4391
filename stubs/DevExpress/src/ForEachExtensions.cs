// Stand-in for the ForEach extension of DevExpress.Xpf.Editors.Helpers (DevExpress WPF, not served):
// runs the action on each item of a sequence (IEnumerable<T>, IGrouping<K,T>, ...).
using System;
using System.Collections.Generic;

namespace DevExpress.Xpf.Editors.Helpers
{
    public static class ForEachExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
