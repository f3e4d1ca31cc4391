/*
 * Reads a document with the base name TendonLosses into a list of tendon-losses data, one entry
 * per child of each section, each stamped with its section's ID. The list is built on the first
 * GetTendonLosses call and kept in m_lossesData until the next Load. Load clears it so that the
 * new stream is parsed afresh.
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
    class XEP_TendonLossesEmdFile : XEP_BaseEmdFile, IXEP_TendonLossesEmdFile
    {
        /// <summary>
        /// Null means the list has not been built yet. After the first call it holds the list that
        /// every later call returns as the same object, so changes a caller makes to it are seen by
        /// later callers.
        /// </summary>
        private List<IXEP_EmdTendonLossesData> m_lossesData;

        public XEP_TendonLossesEmdFile() : base("TendonLosses")
        {
            m_lossesData = null;
        }

        public override void Load(System.IO.Stream stream)
        {
            // Cleared before loading; without this, a new stream would still be answered with the
            // list from the previous document.
            m_lossesData = null;
            base.Load(stream);
        }

        public List<IXEP_EmdTendonLossesData> GetTendonLosses()
        {
            if(m_lossesData != null)
            {
                return m_lossesData;
            }

            List<IXEP_EmdElement> sectionRoots = GetElements(DocumentRoot, "Section");

            if (DocumentRoot.Name == "Section")
            {
                // It is Service Limit state job - it does not have SectionRoot
                if (sectionRoots.Count == 0)
                {
                    sectionRoots.Add(DocumentRoot);
                }
            }

            // Create the result collection objects
            m_lossesData = new List<IXEP_EmdTendonLossesData>();

            foreach (IXEP_EmdElement sectionRootElem in sectionRoots)
            {
                // Get the childs of the element
                foreach (IXEP_EmdElement elem in sectionRootElem.Elements)
                {
                    IXEP_EmdTendonLossesData data = XEP_EmdFactory.CreateEmdTendonLossesData();
                    data.SectionID = sectionRootElem.GetAttribute("ID").GetIntValue();
                    data.CreateFromEmdElement(elem);

                    m_lossesData.Add(data);
                }
            }

            return m_lossesData;
        }
    }
}
