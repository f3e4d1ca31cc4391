using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    /// <summary>
    /// Base of the file classes: holds the document tree, loads and saves it, and finds elements in
    /// it. A new file holds an empty root element with the file's root name.
    /// </summary>
    public abstract class XEP_BaseEmdFile : IXEP_BaseEmdFile
    {
        /// <summary>
        /// The section readers also take a bare Section as the root (a Service Limit State job).
        /// </summary>
        private const string c_sectionRootName = "Section";

        private readonly string m_rootName;

        protected XEP_BaseEmdFile(string rootName)
        {
            m_rootName = rootName;
            DocumentRoot = XEP_EmdFactory.CreateEmdElement();
            DocumentRoot.Name = rootName;
        }

        /// <summary>
        /// The single top element of the loaded file; the fake root holding them when the file has
        /// several; null when the file has none.
        /// </summary>
        protected IXEP_EmdElement DocumentRoot { get; private set; }

        public virtual void Load(Stream stream)
        {
            var document = new XEP_EmdDocument();
            document.Load(stream);

            var topElements = document.Root.Elements;
            DocumentRoot = topElements.Count == 0 ? null : topElements.Count == 1 ? topElements[0] : document.Root;

            if (topElements.Count == 1 && DocumentRoot.Name != c_sectionRootName)
                CheckName(DocumentRoot.Name, m_rootName);
        }

        public virtual void Save(Stream stream)
        {
            new XEP_EmdDocument(DocumentRoot).Save(stream);
        }

        /// <summary>
        /// First child of <paramref name="elem"/> with the name, or null. The parent must exist.
        /// </summary>
        public static IXEP_EmdElement GetElement(IXEP_EmdElement elem, string name)
        {
            return GetElement(elem, new[] { name });
        }

        /// <summary>
        /// First child of <paramref name="elem"/> with any of the names, or null.
        /// </summary>
        public static IXEP_EmdElement GetElement(IXEP_EmdElement elem, string[] altNames)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>("Parent element of " + string.Join("/", altNames) + " is missing", elem);
            return elem.Elements.FirstOrDefault(child => altNames.Contains(child.Name));
        }

        /// <summary>
        /// As GetElement, but a missing parent gives null too.
        /// </summary>
        public static IXEP_EmdElement GetElementNull(IXEP_EmdElement elem, string name)
        {
            return elem == null ? null : GetElement(elem, name);
        }

        public static List<IXEP_EmdElement> GetElements(IXEP_EmdElement elem, string name)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>("Parent element of " + name + " is missing", elem);
            return elem.Elements.Where(child => child.Name == name).ToList();
        }

        public static void CheckName(string actualName, string expectedName)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.INVALID_ELEM + actualName + " (expected " + expectedName + ")", actualName != expectedName);
        }

        /// <summary>
        /// Puts <paramref name="elem"/> under <paramref name="parent"/> with the name, in place of
        /// the children with that name (at the first one's position), or at the end.
        /// </summary>
        protected void SaveElement(IXEP_EmdElement parent, IXEP_EmdElement elem, string name)
        {
            elem.Name = name;
            int index = parent.Elements.FindIndex(child => child.Name == name);
            RemoveElements(parent, name);
            if (index < 0)
                parent.Elements.Add(elem);
            else
                parent.Elements.Insert(index, elem);
        }

        protected void RemoveElements(IXEP_EmdElement parent, string name)
        {
            parent.Elements.RemoveAll(child => child.Name == name);
        }
    }
}
