/*
 * Reads a loaded document with the base name BeamMapping and returns the beam-in-section data for
 * one section ID. Sections are the Section elements that GetElements finds under DocumentRoot.
 * When none are found and the root element is itself named Section, the root is treated as the
 * only section. The result object comes from XEP_EmdFactory and fills itself through
 * CreateFromEmdElement.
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
    class XEP_BeamMappingEmdFile : XEP_BaseEmdFile, IXEP_BeamMappingEmdFile
    {
        public XEP_BeamMappingEmdFile() : base("BeamMapping")
        {
        }

        private List<IXEP_EmdTendonData> GetTendonBars()
        {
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
            List<IXEP_EmdTendonData> tendonDatas = new List<IXEP_EmdTendonData>();

            foreach (IXEP_EmdElement sectionRootElem in sectionRoots)
            {
                // Get the childs of the element
                foreach (IXEP_EmdElement elem in sectionRootElem.Elements)
                {
                    IXEP_EmdTendonData data = XEP_EmdFactory.CreateEmdTendonData();
                    data.SectionID = sectionRootElem.GetAttribute("ID").GetIntValue();
                    data.CreateFromEmdElement(elem);

                    tendonDatas.Add(data);
                }
            }

            return tendonDatas;
        }

        public IXEP_EmdBeamInSectionData GetBeamInSectionData(int sectionID)
        {
            List<IXEP_EmdElement> topElements = GetElements(DocumentRoot, "Section");

            if (DocumentRoot.Name == "Section")
            {
                // It is Service Limit state job - it does not have SectionRoot
                if (topElements.Count == 0)
                {
                    topElements.Add(DocumentRoot);
                }
            }        

            // This object is created before the search, so if no section has the requested ID it
            // is returned without ever being filled from the document.
            IXEP_EmdBeamInSectionData data = XEP_EmdFactory.CreateEmdBeamInSectionData();

            foreach (IXEP_EmdElement sectionRootElem in topElements)
            {
                int id = sectionRootElem.GetAttribute("ID").GetIntValue();

                // The first section whose ID matches is used and the break ends the search; e.g.
                // for sectionID 5 and sections with IDs 3 and 5, the second one is read.
                if(id == sectionID)
                {
                    List<IXEP_EmdElement> sectionElems = GetElements(sectionRootElem, "BeamInSection");
                    
                    // A matching section with no BeamInSection element returns null, unlike the
                    // unmatched case, which returns the unfilled object.
                    if(sectionElems.Count == 0) { return null; }


                    // Only the first BeamInSection element found is read; any others are ignored.
                    data.CreateFromEmdElement(sectionElems[0]);
                    break;
                }
            }
            return data;
        }
    }
}
