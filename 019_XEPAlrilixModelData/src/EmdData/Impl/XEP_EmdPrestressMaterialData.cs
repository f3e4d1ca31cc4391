/*
 * Holds the properties of one prestressing steel material and fills them from an emd element.
 * CreateFromEmdElement calls Clear first, then reads each value from the attribute with the
 * matching name, so values from an earlier read do not remain. Building an element and checking
 * its structure are not provided, and both throw NotSupportedException.
 */
using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_CommonLibrary.Extensions;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdPrestressMaterialData : IXEP_EmdPrestressMaterialData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Doubles go to 0.0, while SurfaceChar, Production and TypeULSDiagram start at 1. Type is
        /// not touched here.
        /// </summary>
        void Clear()
        {
            Id = "";
            Name = "";

            G = 0.0;
            E = 0.0;
            ThermalExpansion = 0.0;
            UnitMass = 0.0;
            Poisson = 0.0;
            SpecificHeat = 0.0;
            ThermalConductivity = 0.0;
            Diameter = 0.0;
            Area = 0.0;
            fpk = 0.0;
            fp01k = 0.0; 
            eps_uk = 0.0;         
            SurfaceChar = 1;
            Production = 1;
            TypeULSDiagram = 1;
            
            // Reuses an existing list and only empties it, so a reference taken earlier stays
            // valid. The class has no constructor, so the list starts null and is created only on
            // the first call.
            if (MatForConStages == null)
                MatForConStages = new List<IXEP_EmdPrestressMaterialData>();
            else
                MatForConStages.Clear();
        }
        
        #region Implementation IXEP_EmdPrestressMaterialData 

        public string Id { get; set; }
        public string Name { get; set; }
        public double E { get; set; }
        public double G { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public double Diameter { get; set; }
        public double Area { get; set; }
        public double fpk { get; set; }
        public double fp01k { get; set; }
        public double eps_uk { get; set; }
        public int SurfaceChar { get; set; }
        public int Production { get; set; }
        public int TypeULSDiagram { get; set; }
        /// <summary>
        /// Type is neither reset by Clear nor read from the element, so it keeps whatever a caller
        /// assigned, or null.
        /// </summary>
        public string Type { get; set; }

        public IList<IXEP_EmdPrestressMaterialData> MatForConStages { get; set; }
        
        #endregion


        #region Implementation IXEP_EmdElemConvertor interface


        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Id, Name and MatForConStages are not read from the element and stay as Clear left them.
        /// The last three values are parsed as integers and the rest as doubles.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();
            G = elem.GetAttribute("G").GetDoubleValue();
            E = elem.GetAttribute("E").GetDoubleValue();
            ThermalExpansion = elem.GetAttribute("ThermalExpansion").GetDoubleValue();
            UnitMass = elem.GetAttribute("UnitMass").GetDoubleValue();
            Poisson = elem.GetAttribute("Poisson").GetDoubleValue();
            SpecificHeat = elem.GetAttribute("SpecificHeat").GetDoubleValue();
            ThermalConductivity = elem.GetAttribute("ThermalConductivity").GetDoubleValue();
            Diameter = elem.GetAttribute("Diameter").GetDoubleValue();
            Area = elem.GetAttribute("Area").GetDoubleValue();
            fpk = elem.GetAttribute("fpk").GetDoubleValue();
            fp01k = elem.GetAttribute("fp01k").GetDoubleValue();
            eps_uk = elem.GetAttribute("eps_uk").GetDoubleValue();
            SurfaceChar = elem.GetAttribute("SurfaceChar").GetIntValue();
            Production = elem.GetAttribute("Production").GetIntValue();
            TypeULSDiagram = elem.GetAttribute("TypeULSDiagram").GetIntValue();
        }
        #endregion
    }
}
