/*
 * Reads a reinforcement material element into properties: elastic, thermal and mass values, bar
 * surface, strength and strain values, a class and three integer type codes, plus a list for
 * per-stage materials. The type only reads: CheckElemStructure and CreateEmdElement throw
 * NotSupportedException, so it cannot be validated or written back through them. Each read starts
 * with Clear, which empties every value before the attributes are copied by name.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData
{
    /// <summary>
    /// Represents a reinforcement material data structure used in EMD data processing
    /// </summary>
    class XEP_EmdReinforcementMaterialData : IXEP_EmdReinforcementMaterialData
    {

        /// <summary>
        /// The empty constructor leaves the strings and MatForConStages null until the first
        /// CreateFromEmdElement runs Clear.
        /// </summary>
        public XEP_EmdReinforcementMaterialData()
        {
        }

        private void Clear()
        {
            Id = "";
            Name = "";

            Es = 0;
            G = 0;
            ThermalExpansion = 0;
            UnitMass = 0;
            Poisson = 0;
            IndependentG = 0;
            LogDecrement = 0;
            SpecificHeat = 0;
            ThermalConductivity = 0;

            BarSurface = 0;

            fyk = 0;
            eps_uk = 0;
            k = 0;
            ftk = 0;

            Class = "";
            TypeULSDiagram = 0;
            Reinforcement_Type = 0;
            Fabrication = 0;

            // The list is created on the first Clear and emptied in place afterwards, so a
            // reference obtained earlier sees it emptied rather than replaced.
            if (MatForConStages == null)
            {
                MatForConStages = new List<IXEP_EmdReinforcementMaterialData>();
            }
            else
            {
                MatForConStages.Clear();
            }

        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Id and Name are reset to empty by Clear and are not taken from the element, and
        /// MatForConStages is left empty. Double attributes use GetDoubleValue, while BarSurface
        /// and the three type codes use GetIntValue and Class is kept as text.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();

            Es = elem.GetAttribute("Es").GetDoubleValue();
            G = elem.GetAttribute("G").GetDoubleValue();
            ThermalExpansion = elem.GetAttribute("ThermalExpansion").GetDoubleValue();
            UnitMass = elem.GetAttribute("UnitMass").GetDoubleValue();
            Poisson = elem.GetAttribute("Poisson").GetDoubleValue();
            IndependentG = elem.GetAttribute("IndependentG").GetDoubleValue();
            LogDecrement = elem.GetAttribute("LogDecrement").GetDoubleValue();
            SpecificHeat = elem.GetAttribute("SpecificHeat").GetDoubleValue();
            ThermalConductivity = elem.GetAttribute("ThermalConductivity").GetDoubleValue();

            BarSurface = elem.GetAttribute("BarSurface").GetIntValue();

            fyk = elem.GetAttribute("fyk").GetDoubleValue();
            eps_uk = elem.GetAttribute("eps_uk").GetDoubleValue();
            k = elem.GetAttribute("k").GetDoubleValue();
            ftk = elem.GetAttribute("ftk").GetDoubleValue();

            Class = elem.GetAttribute("Class").Value;
            TypeULSDiagram = elem.GetAttribute("TypeULSDiagram").GetIntValue();
            Reinforcement_Type = elem.GetAttribute("Reinforcement_Type").GetIntValue();
            Fabrication = elem.GetAttribute("Fabrication").GetIntValue();

        }

        #region IXEP_EmdMaterialData implementation

        public double Es { get; set; }
        public double G { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double IndependentG { get; set; }
        public double LogDecrement { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }

        #endregion

        public int BarSurface { get; set; }

        public double fyk { get; set; }
        public double eps_uk { get; set; }
        public double k { get; set; }
        public double ftk { get; set; }

        public string Class { get; set; }
        public int TypeULSDiagram { get; set; }
        public int Reinforcement_Type { get; set; }
        public int Fabrication { get; set; }

        /// <summary>
        /// Settable from outside, so a caller can swap in its own list, which the next Clear then
        /// empties.
        /// </summary>
        public IList<IXEP_EmdReinforcementMaterialData> MatForConStages { get; set; }

        public string Id { get; set; }
        public string Name { get; set; }
    }
}
