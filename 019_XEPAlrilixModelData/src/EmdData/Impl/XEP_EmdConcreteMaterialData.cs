/*
 * Holds the material properties of one concrete grade and fills them from an emd element.
 * CreateFromEmdElement first calls Clear, then reads each value from the attribute with the same
 * name, so an object that is read again never keeps values from an earlier read. Only reading is
 * provided, and the other two convertor members throw NotSupportedException. The class has no
 * constructor, so its strings and MatForConStages are null until the first read.
 */
using System;
using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_CommonLibrary.Extensions;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdConcreteMaterialData : IXEP_EmdConcreteMaterialData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Resets every property to a starting value before a read. Doubles go to 0.0 and
        /// SilicaFume to false, but TypeULSDiagram and TypeOfAggregate start at 1 while CementClass
        /// starts at 0.
        /// </summary>
        void Clear()
        {
            Id="";
            Name = "";

            G = 0.0;
            Ecm = 0.0;
            ThermalExpansion = 0.0;
            UnitMass = 0.0;
            Poisson = 0.0;
            SpecificHeat = 0.0;
            ThermalConductivity = 0.0;
            fck = 0.0;
            fctm = 0.0;
            fctk_05 = 0.0;
            eps_c2 = 0.0;
            eps_cu2 = 0.0;
            eps_c3 = 0.0;
            eps_cu3 = 0.0;
            fcm = 0.0;
            SilicaFume = false;
            TypeULSDiagram = 1;
            CementClass = 0;
            dg = 0.0;
            n = 0.0;
            fctk_95 = 0.0;
            TypeOfAggregate = 1;
           
            // Keeps an existing list instance and only empties it, so a caller holding that list
            // sees it emptied rather than replaced. The list is created only on the first call.
            if (MatForConStages == null)
                MatForConStages = new List<IXEP_EmdConcreteMaterialData>();
            else
                MatForConStages.Clear();
        }
        
        #region Implementation IXEP_EmdConcreteMaterialData 

        public string Name { get; set; }
        public double G { get; set; }
        public double Ecm { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public double fck { get; set; }
        public double fctm { get; set; }
        public double fctk_05 { get; set; }
        public double eps_c2 { get; set; }
        public double eps_cu2 { get; set; }
        public double eps_c3 { get; set; }
        public double eps_cu3 { get; set; }
        public double fcm { get; set; }
        public bool SilicaFume { get; set; }
        public int TypeULSDiagram { get; set; }
        public int CementClass { get; set; }
        public double dg { get; set; }
        public double n { get; set; }
        public double fctk_95 { get; set; }
        public int TypeOfAggregate { get; set; }
        public string Id { get; set; }
        public IList<IXEP_EmdConcreteMaterialData> MatForConStages { get; set; }
        #endregion


        #region Implementation IXEP_EmdElemConvertor interface

        /// <summary>
        /// Id, Name and MatForConStages are not taken from the element, so after this call they
        /// hold the empty strings and the empty list set by Clear.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();
            G = elem.GetAttribute("G").GetDoubleValue();
            Ecm = elem.GetAttribute("Ecm").GetDoubleValue();
            ThermalExpansion = elem.GetAttribute("ThermalExpansion").GetDoubleValue();
            UnitMass = elem.GetAttribute("UnitMass").GetDoubleValue();
            Poisson = elem.GetAttribute("Poisson").GetDoubleValue();
            SpecificHeat = elem.GetAttribute("SpecificHeat").GetDoubleValue();
            ThermalConductivity = elem.GetAttribute("ThermalConductivity").GetDoubleValue();
            fck = elem.GetAttribute("fck").GetDoubleValue();
            fctm = elem.GetAttribute("fctm").GetDoubleValue();
            fctk_05 = elem.GetAttribute("fctk_05").GetDoubleValue();
            eps_c2 = elem.GetAttribute("eps_c2").GetDoubleValue();
            eps_cu2 = elem.GetAttribute("eps_cu2").GetDoubleValue();
            eps_c3 = elem.GetAttribute("eps_c3").GetDoubleValue();
            eps_cu3 = elem.GetAttribute("eps_cu3").GetDoubleValue();
            fcm = elem.GetAttribute("fcm").GetDoubleValue();
            // SilicaFume is read as a flag, and TypeULSDiagram, CementClass and TypeOfAggregate as
            // integers. Every attribute name matches its property name exactly, including case.
            SilicaFume = elem.GetAttribute("SilicaFume").GetBoolValue();
            TypeULSDiagram = elem.GetAttribute("TypeULSDiagram").GetIntValue();
            CementClass = elem.GetAttribute("CementClass").GetIntValue();
            dg = elem.GetAttribute("dg").GetDoubleValue();
            n = elem.GetAttribute("n").GetDoubleValue();
            fctk_95 = elem.GetAttribute("fctk_95").GetDoubleValue();
            TypeOfAggregate = elem.GetAttribute("TypeOfAggregate").GetIntValue();
        }

        /// <summary>
        /// Writing this material back to an element is not provided, and the call always throws.
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
