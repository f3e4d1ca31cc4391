using System.Collections.Generic;
using System.IO;
using System.Linq;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// An element with its attributes and child elements. A leaf is written on one line,
    /// "(:Name :att value )"; an element with children closes on a line of its own.
    /// </summary>
    internal class XEP_EmdElement : IXEP_EmdElement
    {
        public XEP_EmdElement()
        {
            Name = string.Empty;
            Elements = new List<IXEP_EmdElement>();
            AttHelp = new List<IXEP_EmdAttribute>();
        }

        public string Name { get; set; }
        public List<IXEP_EmdElement> Elements { get; }
        public List<IXEP_EmdAttribute> AttHelp { get; }

        /// <summary>
        /// True for the element that holds the top-level elements of a read file.
        /// </summary>
        internal bool IsFakeRoot { get; set; }

        public void AddAttribute(IXEP_EmdAttribute att)
        {
            AttHelp.Add(att);
        }

        public IXEP_EmdAttribute GetAttribute(string attName)
        {
            return AttHelp.FirstOrDefault(att => att.Name == attName);
        }

        public void LoadEmdElement(IXEP_EmdElement elem)
        {
            Name = elem.Name;
            AttHelp.Clear();
            AttHelp.AddRange(elem.AttHelp);
            Elements.Clear();
            Elements.AddRange(elem.Elements);
        }

        public void Save(TextWriter fileWriter, IXEP_EmdIntendationGetter intendationGetter)
        {
            fileWriter.Write(intendationGetter.GetIntendation() + XEP_EmdFileConstants.c_elementStart + Name);
            foreach (var att in AttHelp)
                att.Save(fileWriter);

            if (Elements.Count == 0)
            {
                fileWriter.WriteLine(XEP_EmdFileConstants.c_elementEnd);
                return;
            }

            fileWriter.WriteLine();
            intendationGetter.IntendationLevel++;
            foreach (var elem in Elements)
                elem.Save(fileWriter, intendationGetter);
            intendationGetter.IntendationLevel--;
            fileWriter.WriteLine(intendationGetter.GetIntendation() + XEP_EmdFileConstants.c_elementEnd.TrimStart());
        }
    }
}
