using System;
using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;


namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    /// <summary>
    /// Reads the Section element of an exported result file and builds one internal-forces data
    /// object per child of each InternalForcesSLS element of the chosen section.
    /// </summary>
    class XEP_SLSInternalForcesEmdFile : XEP_BaseEmdFile, IXEP_SLSInternalForcesEmdFile
    {
        /// <summary>
        /// Minus one means no section has been chosen yet; GetInternalForces throws while it stays
        /// negative.
        /// </summary>
        private int m_sectionID = -1;
        public XEP_SLSInternalForcesEmdFile() : base("Section")
        {
        }

        /// <summary>
        /// Prepares the document for the section with the given Section ID
        /// </summary>
        /// <param name="sectionID"></param>
        public void PrepareDocument(int sectionID)
        {
            m_sectionID = sectionID;
        }

        /// <summary>
        /// Returns the section internal forces data with the given section ID. 
        /// If no section ID is given, as a parameter, the default values is used (in PrepareDocument method).
        /// </summary>
        /// <param name="sectionID"></param>
        /// <returns></returns>
        public List<IXEP_EmdSLSInternalForcesData> GetInternalForces(int sectionID = -1)
        {
            // A passed ID is remembered, so a later call without an argument reuses it rather than
            // the value from PrepareDocument.
            if (sectionID != -1)
            {
                m_sectionID = sectionID;
            }

            // Check if the ID is set
            if (m_sectionID < 0)
            {
                XEP_Exceptions.Throw<InvalidOperationException>(Resources.SECTION_ID_ERR);
            }

            List<IXEP_EmdElement> sectionRoots = GetElements(DocumentRoot, "Section")
                ;

            // When the root itself is the only section, it is used as the single section, but only
            // if it carries an ID attribute, because the loop below reads that ID.
            if (DocumentRoot.Name == "Section")
            {
                if(sectionRoots.Count == 0)
                {
                    if (DocumentRoot.GetAttribute("ID") != null)
                    {
                        sectionRoots.Add(DocumentRoot);
                    }
                }
            }

            // If the document is empty stop this method (no section internal forces was exported)
            if (sectionRoots == null || sectionRoots.Count == 0)
            {
                // An empty list is returned for a file with no sections, so callers never receive
                // null.
                return new List<IXEP_EmdSLSInternalForcesData>();
            }

            // Get the section with the given section id
            IXEP_EmdElement sectionElem = null;
            foreach (IXEP_EmdElement sectionRootElem in sectionRoots)
            {
                // Section IDs must be unique; only the first section with a matching ID is read.
                int sId = sectionRootElem.GetAttribute("ID").GetIntValue();

                // Sectin ID is equal. Create the data from this element
                if (sId == m_sectionID)
                {
                    sectionElem = sectionRootElem;
                    break;
                }
            }

            // An unknown ID also yields an empty list rather than an error.
            if (sectionElem == null)
            {
                // The section was not found
                return new List<IXEP_EmdSLSInternalForcesData>();
            }

            // Create the result collection objects for the given section
            List<IXEP_EmdElement> topElements = GetElements(sectionElem, "InternalForcesSLS");
            List<IXEP_EmdSLSInternalForcesData> intForcesResult = new List<IXEP_EmdSLSInternalForcesData>();

            foreach (IXEP_EmdElement topElem in topElements)
            {
                // Each data object is given the ID of its parent InternalForcesSLS element, so the
                // results of several such elements in one section can be told apart.
                int internalForcesID = topElem.GetAttribute("ID").GetIntValue();

                foreach (IXEP_EmdElement elem in topElem.Elements)
                {
                    IXEP_EmdSLSInternalForcesData data = 
                        XEP_EmdFactory.CreateEmdSLSInternalForcesData(internalForcesID);
                    // The structure check runs before the element is read, so a malformed element
                    // is reported against the file name instead of being read in part.
                    data.CheckElemStructure(elem, "SLSInternalForces.emd");
                    data.CreateFromEmdElement(elem);
                    intForcesResult.Add(data);
                }
            }
            return intForcesResult;
        }
    }

}
