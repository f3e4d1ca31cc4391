using System.Collections.Generic;
using System.IO;
using System.Text;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.General.Impl
{
    /// <summary>
    /// Reads a file into a tree under a fake root, and writes a tree back (the fake root itself is
    /// not written). UTF-8; the caller's stream stays open.
    /// </summary>
    internal class XEP_EmdDocument : IXEP_EmdDocument
    {
        public XEP_EmdDocument()
        {
        }

        public XEP_EmdDocument(IXEP_EmdElement root)
        {
            Root = root;
        }

        public IXEP_EmdElement Root { get; private set; }

        public void Load(Stream stream)
        {
            using (var reader = new StreamReader(stream, new UTF8Encoding(false), true, 1024, true))
            {
                var fileReader = new XEP_EmdFileReader();
                fileReader.Read(reader);
                Root = fileReader.Root.CreateEmdElement();
            }
        }

        public void Save(Stream stream)
        {
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                if (Root == null)
                    return;

                var topElements = (Root as XEP_EmdElement)?.IsFakeRoot == true ? Root.Elements : new List<IXEP_EmdElement> { Root };
                var intendationGetter = new XEP_EmdIntendationGetter();
                foreach (var elem in topElements)
                    elem.Save(writer, intendationGetter);
            }
        }
    }
}
