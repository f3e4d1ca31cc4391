using System;
using System.Collections.Generic;
using System.Linq;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdElemCheckers.Impl
{
    /// <summary>
    /// Checks that each essential name is there as an attribute or a child element, and, when
    /// Names is set, that the element has one of those names. Name labels the messages. A fault
    /// throws, naming the file.
    /// </summary>
    internal class XEP_BaseElemChecker : IXEP_ElemChecker
    {
        protected readonly List<string> m_essentialNames = new List<string>();

        public string FileName { get; set; }
        public string Name { get; set; }
        public List<string> Names { get; set; }

        public void AddAttNameEssential(params string[] attNames)
        {
            m_essentialNames.AddRange(attNames);
        }

        public void CheckElem(IXEP_EmdElement elem)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(FileName + ": element " + Name + " is missing", elem);

            var faults = new List<string>();
            if (Names != null && !Names.Contains(elem.Name))
                faults.Add("name " + elem.Name + " is not one of " + string.Join(", ", Names));
            CheckNames(elem, faults);

            XEP_Exceptions.CheckBool<InvalidOperationException>(FileName + ": " + (Name ?? elem.Name) + ": " + string.Join("; ", faults), faults.Count > 0);
        }

        protected virtual void CheckNames(IXEP_EmdElement elem, List<string> faults)
        {
            foreach (var name in m_essentialNames.Where(n => elem.GetAttribute(n) == null && !elem.Elements.Any(e => e.Name == n)))
                faults.Add(name + " is missing");
        }
    }

    /// <summary>
    /// The element's attributes must be exactly the essential names.
    /// </summary>
    internal class XEP_ExactAttElemChecker : XEP_BaseElemChecker
    {
        protected override void CheckNames(IXEP_EmdElement elem, List<string> faults)
        {
            foreach (var name in m_essentialNames.Where(n => elem.GetAttribute(n) == null))
                faults.Add("attribute " + name + " is missing");
            foreach (var att in elem.AttHelp.Where(a => !m_essentialNames.Contains(a.Name)))
                faults.Add("attribute " + att.Name + " is not expected");
        }
    }
}
