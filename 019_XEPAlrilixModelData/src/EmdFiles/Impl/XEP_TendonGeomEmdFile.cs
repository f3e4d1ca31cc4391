/*
 * Reads a document with the base name TendonGeom into one tendon-geometry object. The object is
 * built by XEP_EmdFactory and filled from the whole document root rather than from per-section
 * children.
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
    class XEP_TendonGeomEmdFile : XEP_BaseEmdFile, IXEP_TendonGeomEmdFile
    {
        public XEP_TendonGeomEmdFile() : base("TendonGeom")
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

        /// <summary>
        /// Each call creates and fills a new object and caches nothing, unlike the losses and
        /// stresses readers, so repeated calls read the document again.
        /// </summary>
        public IXEP_EmdTendonGeomData GetTendonData()
        {
            IXEP_EmdTendonGeomData tendonData = XEP_EmdFactory.CreateEmdTendonGeomData();

            // The whole root element is passed in, so the data object itself decides which
            // children and attributes it reads.
            tendonData.CreateFromEmdElement(DocumentRoot);

            return tendonData;
        }
    }
}
