/*
 * Keeps the SectionChecks document's check selections in memory and writes them back. The
 * constructor seeds each name in s_SectionCheckNames as unselected with an empty template name.
 * Load then fills the add-data and section-check objects from the root and from its Checks
 * element. SetTemplateName and SetSelectedByName change a selection and call SaveData, which
 * copies all seven selections onto the section-check object as 1 or 0. Nothing reaches the
 * document until SaveFile, which rebuilds both elements on the root and writes SectionChecks.emd
 * to the given directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using XEP_CommonLibrary.Exceptions;
using XEP_CommonLibrary.Extensions;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;
using XEP_AlrilixModelData.SectionCheck.Interface;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{ 
    public class XEP_SectionCheckEmdFile : XEP_BaseEmdFile, IXEP_SectionCheckEmdFile
    {
        /// <summary>
        /// checkName vs templateName
        /// </summary>
        private readonly IDictionary<string, string> m_templateName4CheckName;
        /// <summary>
        /// checkName vs selected
        /// </summary>
        private readonly IDictionary<string, bool> m_checkSelection;
        /// <summary>
        /// Load fills these two objects from the document. SaveFile writes whatever they hold at
        /// that point.
        /// </summary>
        private readonly IXEP_EmdSectionCheckData m_sectionCheckData;
        private readonly IXEP_EmdAddData m_addData;

        /// <summary>
        /// These names are the keys of both dictionaries. SaveData maps each name to one check flag
        /// by hand, so a new name needs a matching line there, or its selection is kept but never
        /// copied.
        /// </summary>
        public static string[] s_SectionCheckNames = 
        {
            "CheckCapacityResponse",
            "CheckCapacityDiagram",
            "CheckShearAndTorsion",
            "CheckCrackWidth",
            "CheckStressLimitation",
            "CheckDeflection",
            "CheckDetailingProvision"
        };


        /// <summary>
        /// Seeding each known name fixes the key set that the ContainsKey guards below test
        /// against.
        /// </summary>
        public XEP_SectionCheckEmdFile()
            : base("SectionChecks")
        {
            m_sectionCheckData = XEP_EmdFactory.CreateEmdSectionCheckData();
            m_addData = XEP_EmdFactory.CreateEmdAddData();

            m_templateName4CheckName = new Dictionary<string, string>();
            m_checkSelection = new Dictionary<string, bool>();

            foreach (var checkName in s_SectionCheckNames)
            {
                m_checkSelection.Add(checkName, false);
                m_templateName4CheckName.Add(checkName, string.Empty);
            }
        }

        /// <summary>
        /// The base load runs first because DocumentRoot is read right after it. Add data is built
        /// from the root itself, and check data from its Checks child.
        /// </summary>
        public override void Load(Stream stream)
        {
            base.Load(stream);
            m_addData.CreateFromEmdElement(DocumentRoot);
            m_sectionCheckData.CreateFromEmdElement(GetElement(DocumentRoot, "Checks"));
        }

        /// <summary>
        /// Sets the template name.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="checkName">Name of the check.</param>
        /// <param name="selected">if set to <c>true</c> then current chech type is selected.</param>
        public void SetTemplateName(string templateName, string checkName, bool selected)
        {
            // The guard is given !ContainsKey, so checkName is tested against the seeded keys
            // before the template name is stored.
            XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, !m_templateName4CheckName.ContainsKey(checkName));
            m_templateName4CheckName[checkName] = templateName;
            this[checkName] = selected;
            // Example: SetTemplateName("T1", "CheckDeflection", true) stores T1 for that check,
            // marks it selected, and SaveData then sets Sls.CheckDeflection.IsActive to 1.
            SaveData();
        }

        public void SetAddDataName(string addDataName)
        {
            // Only the in-memory add data changes here. It reaches the document when SaveElements
            // runs inside SaveFile.
            m_addData.AddDataName = addDataName;
        }        

        /// <summary>
        /// Saves the file to emd directory path.
        /// </summary>
        /// <param name="emdDirPath">The emd dir path.</param>
        public void SaveFile(string emdDirPath)
        {
            SaveElements();

            //saves the SectionChecks.emd
            XEP_FileManipulator.SaveFile(emdDirPath, "SectionChecks.emd", this);
        }

        public void SetSelectedByName(string templateName, bool selected)
        {
            // Finds a check by its stored template name. Example: after the call above,
            // SetSelectedByName("T1", false) finds CheckDeflection and sets its IsActive to 0,
            // while an unknown name changes nothing. If several checks share a template, only the
            // first pair in dictionary order changes. An empty name matches checks that never got
            // a template.
            var usedCheckName = m_templateName4CheckName.Where(keypair => keypair.Value == templateName).ToList();
            if (usedCheckName.IsEmpty())
                return;

            this[usedCheckName.First().Key] = selected;
            SaveData();
        }

        private bool this[string checkName]
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, !m_checkSelection.ContainsKey(checkName));
                return m_checkSelection[checkName];
            }
            set
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.EmdFile_Error_InvalidSetInSetSelectedByName, !m_checkSelection.ContainsKey(checkName));
                m_checkSelection[checkName] = value;
            }
        }                

        /// <summary>
        /// Each element is built fresh from its object and saved on DocumentRoot under the name it
        /// reports, add data first.
        /// </summary>
        private void SaveElements()
        {
            var addData = m_addData.CreateEmdElement();
            SaveElement(DocumentRoot, addData, addData.Name);

            var sectionCheckData = m_sectionCheckData.CreateEmdElement();
            SaveElement(DocumentRoot, sectionCheckData, sectionCheckData.Name);
        }

        /// <summary>
        /// Copies every selection, not just the changed one, so the check object matches
        /// m_checkSelection after each change. CheckDetailingProvision goes under Uls with the
        /// capacity and shear checks, and the crack, stress and deflection checks go under Sls.
        /// </summary>
        private void SaveData()
        {
            m_sectionCheckData.Uls.CheckCapacityResponse.IsActive = Convert(m_checkSelection["CheckCapacityResponse"]);
            m_sectionCheckData.Uls.CheckCapacityDiagram.IsActive = Convert(m_checkSelection["CheckCapacityDiagram"]);
            m_sectionCheckData.Uls.CheckShearAndTorsion.IsActive = Convert(m_checkSelection["CheckShearAndTorsion"]);
            m_sectionCheckData.Sls.CheckCrackWidth.IsActive = Convert(m_checkSelection["CheckCrackWidth"]);
            m_sectionCheckData.Sls.CheckStressLimitation.IsActive = Convert(m_checkSelection["CheckStressLimitation"]);
            m_sectionCheckData.Sls.CheckDeflection.IsActive = Convert(m_checkSelection["CheckDeflection"]);
            m_sectionCheckData.Uls.CheckDetailingProvision.IsActive = Convert(m_checkSelection["CheckDetailingProvision"]);
        }

        private int Convert(bool val)
        {
            return val ? 1 : 0;
        }
    }
}
