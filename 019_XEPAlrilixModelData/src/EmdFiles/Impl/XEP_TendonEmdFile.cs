/*
 * Turns a document with the base name TendonBar into a flat list of tendon data, one entry per
 * child element of each section. Each entry is tagged with the ID of the section it came from. The
 * list is rebuilt on every call.
 */
using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;


namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    class XEP_TendonEmdFile : XEP_BaseEmdFile, IXEP_TendonEmdFile
    {
        public XEP_TendonEmdFile() : base("TendonBar")
        {
        }

        public List<IXEP_EmdTendonData> GetTendonBars()
        {
            List<IXEP_EmdElement> sectionRoots = GetElements(DocumentRoot, "Section");

            if (DocumentRoot.Name == "Section")
            {
                // It is Service Limit state job - it does not have SectionRoot
                if (sectionRoots.Count == 0)
                {
                    // This is used only when no Section element was found and the root is itself a
                    // Section, so a single-section document still yields its children.
                    sectionRoots.Add(DocumentRoot);
                }
            }

            // Create the result collection objects
            List<IXEP_EmdTendonData> tendonDatas = new List<IXEP_EmdTendonData>();

            foreach (IXEP_EmdElement sectionRootElem in sectionRoots)
            {
                // Get the childs of the element
                foreach (IXEP_EmdElement elem in sectionRootElem.Elements)
                {
                    IXEP_EmdTendonData data = XEP_EmdFactory.CreateEmdTendonData();
                    // Every child becomes an entry whatever its name; e.g. a section with ID 1 and
                    // two children plus a section with ID 2 and three children give five entries,
                    // the first two with SectionID 1.
                    data.SectionID = sectionRootElem.GetAttribute("ID").GetIntValue();
                    data.CreateFromEmdElement(elem);

                    tendonDatas.Add(data);
                }
            }
            
            return tendonDatas;

        }
    }
}
