/*
 * Holds one set of serviceability internal forces (N, My, Mz, Mx, Vy, Vz) with its combination
 * key, plus eleven named sub-combination entries. It converts this to and from an element whose
 * name gives the type. The constructor fixes the sub-combination list and its order, and reading
 * and writing then walk that list, matching each entry to a child element by its name.
 * CheckElemStructure checks any sub-combination children that are present before checking the
 * element itself against the names Char, Freq and Quasi and the seven force and key attributes.
 */
using System;
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Concrete class that reads / writes emd xml element into internal data structure
    /// </summary>
    class XEP_EmdSLSInternalForcesData : IXEP_EmdSLSInternalForcesData
    {
        /// <summary>
        /// ID comes only from the constructor argument. Every force starts at 0 and Type and
        /// CombiKey start empty, so writing before any read gives an element with an empty name.
        /// </summary>
        public XEP_EmdSLSInternalForcesData(Int32 ID)
        {
            this.ID = ID;
            Type = string.Empty;
            CombiKey = string.Empty;
            N = 0;
            My = 0;
            Mz = 0;
            Mx = 0;
            Vy = 0;
            Vz = 0;
            IsCritical = 0;
            // These eleven names are the child element names used when writing and looked up when
            // reading; adding or renaming one changes the file layout.
            InternalForceSubCombiData = new List<IXEP_EmdInternalForcesSubCombiData>()
            {
                new XEP_EmdInternalForcesSubCombiData("ConstrStage"),
                new XEP_EmdInternalForcesSubCombiData("LongTerm"),
                new XEP_EmdInternalForcesSubCombiData("OnlyVariable"),
                new XEP_EmdInternalForcesSubCombiData("OnlyPermanent"),
                new XEP_EmdInternalForcesSubCombiData("OnlyPermanentWithoutPrestress"),
                new XEP_EmdInternalForcesSubCombiData("OnlySelfWeight"),
                new XEP_EmdInternalForcesSubCombiData("Primary"),
                new XEP_EmdInternalForcesSubCombiData("Secondary"),
                new XEP_EmdInternalForcesSubCombiData("PrimaryPrestressDifference"),
                new XEP_EmdInternalForcesSubCombiData("SecondaryPrestressDifference"),
                new XEP_EmdInternalForcesSubCombiData("Initial")
            };
        }

        #region IXEP_EmdSLSInternalForcesData implementation


        public Int32 ID { get; set; }

        /// <summary>
        /// Type of SLS internal forces, used as the emd element name
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Normal force [kN]
        /// </summary>
        public double N { get; set; }

        /// <summary>
        /// Bending moment around y-axis My [kN.m]
        /// </summary>
        public double My { get; set; }

        /// <summary>
        /// Bending moment around z-axis Mz [kN.m]
        /// </summary>
        public double Mz { get; set; }

        /// <summary>
        /// Twisting moment around x-axis Mx [kN.m]
        /// </summary>
        public double Mx { get; set; }

        /// <summary>
        /// Shear y force Vy [kN]
        /// </summary>
        public double Vy { get; set; }

        /// <summary>
        /// Shear z force Vz [kN]
        /// </summary>
        public double Vz { get; set; }


        /// <summary>
        /// Get-only, so it keeps the 0 set in the constructor.
        /// </summary>
        public int IsCritical { get; }

        public string CombiKey { get; set; }

        public List<IXEP_EmdInternalForcesSubCombiData> InternalForceSubCombiData { get; set; }


        /// <summary>
        /// Returns the element name taken by the last CreateFromEmdElement, or an empty string
        /// before any read.
        /// </summary>
        public string Name()
        {
            return Type;
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = Type;
            // double.ToString() is called without a format or culture, so the text follows the
            // current culture's number formatting.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("N", N.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("My", My.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mz", Mz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mx", Mx.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vy", Vy.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vz", Vz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("CombiKey", CombiKey));

            // Children are added after the seven attributes, in the constructor's order.
            foreach (var data in InternalForceSubCombiData)
            {
                elem.Elements.Add(data.CreateEmdElement());
            }

            return elem;
        }

        /// <summary>
        /// Creates internal data structure from emd element
        /// </summary>
        /// <param name="elem">emd element to read</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Type takes whatever name the element has; the three allowed names are enforced only
            // by CheckElemStructure.
            Type = elem.Name;
            N = elem.GetAttribute("N").GetDoubleValue();
            My = elem.GetAttribute("My").GetDoubleValue();
            Mz = elem.GetAttribute("Mz").GetDoubleValue();
            Mx = elem.GetAttribute("Mx").GetDoubleValue();
            Vy = elem.GetAttribute("Vy").GetDoubleValue();
            Vz = elem.GetAttribute("Vz").GetDoubleValue();
            CombiKey = elem.GetAttribute("CombiKey").Value;

            // Each sub-combination looks up its own child through GetElement by its name rather
            // than by position.
            foreach (var data in InternalForceSubCombiData)
            {
                data.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(elem, data.Name));
            }
        }


        /// <summary>
        /// Checks structure of internal emd element
        /// </summary>
        /// <param name="elem">emd element to be checked</param>
        /// <param name="emdFileName">emd element file name</param>
        public EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Sub-combination children missing from the element are skipped here, and those found
            // are checked with the file name InternalForces.emd. The returned checker covers only
            // this element's own name and attributes.
            foreach (var data in InternalForceSubCombiData)
            {
                IXEP_EmdElement subComboElem = XEP_BaseEmdFile.GetElement(elem, data.Name);
                if (subComboElem != null)
                {
                    data.CheckElemStructure(subComboElem, "InternalForces.emd");
                }
            }

            EmdElemCheckers.Interface.IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            // Names is used instead of a single Name, so the element passes under any of these
            // three type names.
            checker.Names = new List<string> { "Char", "Freq", "Quasi" };
            checker.AddAttNameEssential("N",
                                        "My",
                                        "Mz",
                                        "Mx",
                                        "Vy",
                                        "Vz",
                                        "CombiKey");
            checker.CheckElem(elem);

            return checker;
        }

        #endregion
    }
}
