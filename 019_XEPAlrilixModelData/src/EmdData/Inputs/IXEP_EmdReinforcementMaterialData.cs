using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Materiál výztuže
    /// </summary>
    public interface IXEP_EmdReinforcementMaterialData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Identifikátor materiálu...je definován v pomocném  samostatném souboru
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Název materiálu
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Modul pružnosti materiálu pro výztuž
        /// </summary>
        double Es { get; set; }

        /// <summary>
        /// Modul pružnosti ve smyku
        /// </summary>
        double G { get; set; }

        /// <summary>
        /// Souèinitel teplotní roztažnosti
        /// </summary>
        double ThermalExpansion { get; set; }

        /// <summary>
        /// Objemová hmotnost
        /// </summary>
        double UnitMass { get; set; }

        /// <summary>
        /// Pomìr pøíèného kontrakce
        /// </summary>
        double Poisson { get; set; }

        /// <summary>
        /// Pomìr modulu pružnosti ve smyku k modulu pružnosti
        /// </summary>
        double IndependentG { get; set; }

        /// <summary>
        /// Logaritmický dekrement útlumu
        /// </summary>
        double LogDecrement { get; set; }

        /// <summary>
        /// Mìrné teplo
        /// </summary>
        double SpecificHeat { get; set; }

        /// <summary>
        /// Souèinitel teplotní vodivosti
        /// </summary>
        double ThermalConductivity { get; set; }

        /// <summary>
        /// Povrchová úprava výztuže
        /// </summary>
        int BarSurface { get; set; }

        /// <summary>
        /// Charakteristická hodnota meze kluzu oceli
        /// </summary>
        double fyk { get; set; }

        /// <summary>
        /// Charakteristická hodnota (5 % kvantil) mezní plastické deformace pi maximálním zatížení
        /// </summary>
        double eps_uk { get; set; }

        /// <summary>
        /// Pomìr charakteristických hodnot meze pevnosti a meze kluzu
        /// </summary>
        double k { get; set; }

        /// <summary>
        /// Charakteristická hodnota pevnosti v tahu výztuže
        /// </summary>
        double ftk { get; set; }

        /// <summary>
        /// Zaøazení výztuže dle normy
        /// </summary>
        string Class { get; set; }

        /// <summary>
        /// Typ diagramu pø únosnosti v MSÚ: 0 - bilineární 1 - polygonální 2 - bilineární s omezením dotvarování
        /// </summary>
        int TypeULSDiagram { get; set; }

        /// <summary>
        /// Typ výztuže
        /// </summary>
        int Reinforcement_Type { get; set; }

        /// <summary>
        /// Zpùsob výroby: 3 - za tepla 4 - za studena 5 - tepelnì vytvrzená
        /// </summary>
        int Fabrication { get; set; }

        /// <summary>
        /// Seznam materiálù pro konstrukèní fáze
        /// </summary>
        IList<IXEP_EmdReinforcementMaterialData> MatForConStages { get; set; }
    }
}
