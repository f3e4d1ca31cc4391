/*
 * Follows the same pattern for TendonStress documents: GetTendonStresses builds a list of
 * tendon-stress data once, one entry per child of each section with that section's ID. It keeps
 * the list in m_stressData until Load replaces the document.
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
    class XEP_TendonStressesEmdFile : XEP_BaseEmdFile, IXEP_TendonStressesEmdFile
    {
        private List<IXEP_EmdTendonStressData> m_stressData;

        public XEP_TendonStressesEmdFile() : base("TendonStress")
        {
            m_stressData = null;
        }

        public override void Load(System.IO.Stream stream)
        {
            // Reset first so the cached list from the old document is never returned for the new
            // one; the list is rebuilt on the next GetTendonStresses call.
            m_stressData = null;
            base.Load(stream);
        }

        public List<IXEP_EmdTendonStressData> GetTendonStresses()
        {
            if(m_stressData != null)
            {
                return m_stressData;
            }

            List<IXEP_EmdElement> sectionRoots = GetElements(DocumentRoot, "Section");

            if (DocumentRoot.Name == "Section")
            {
                // It is Service Limit state job - it does not have SectionRoot
                if (sectionRoots.Count == 0)
                {
                    // Fallback for a root that is itself a Section with no nested Section: the
                    // root's own children become the entries.
                    sectionRoots.Add(DocumentRoot);
                }
            }

            // Create the result collection objects
            m_stressData = new List<IXEP_EmdTendonStressData>();

            foreach (IXEP_EmdElement sectionRootElem in sectionRoots)
            {
                // Get the childs of the element
                foreach (IXEP_EmdElement elem in sectionRootElem.Elements)
                {
                    IXEP_EmdTendonStressData data = XEP_EmdFactory.CreateEmdTendonStressData();
                    // The ID comes from the section element, not from the child; e.g. all children
                    // of a section with ID 4 get SectionID 4.
                    data.SectionID = sectionRootElem.GetAttribute("ID").GetIntValue();
                    data.CreateFromEmdElement(elem);

                    m_stressData.Add(data);
                }
            }

            return m_stressData;
        }
    }
}
