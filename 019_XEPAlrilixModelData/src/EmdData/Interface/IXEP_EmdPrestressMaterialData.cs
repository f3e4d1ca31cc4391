using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Materiál pro pøedpínací výztuž
    /// </summary>
    public interface IXEP_EmdPrestressMaterialData : IXEP_EmdElemConvertor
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
        /// Typ pøedpìtí: 0 - pøedpínací výztuž drátová nebo lanková (se soudržností) 1 - pøedpínací výztuž drátová nebo lanková (s konstrukèní pøilnavostí) 2 - pøedpínací výztuž tyèová s diskrétními sparèeky
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Modul pružnosti materiálu pro výztuž
        /// </summary>
        double E { get; set; }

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
        /// Mìrné teplo
        /// </summary>
        double SpecificHeat { get; set; }

        /// <summary>
        /// Souèinitel teplotní vodivosti
        /// </summary>
        double ThermalConductivity { get; set; }

        /// <summary>
        /// Prùmìr
        /// </summary>
        double Diameter { get; set; }

        /// <summary>
        /// Pøedpokládaný plošný obsah konkresnì pøedpínací výztuže
        /// </summary>
        double Area { get; set; }

        /// <summary>
        /// Charakteristická hodnota meze pevnosti pøedpínací výztuže
        /// </summary>
        double fpk { get; set; }

        /// <summary>
        /// Charakteristická hodnota smluvní meze prùtažnosti (0,1 %) pøedpínací výztuže
        /// </summary>
        double fp01k { get; set; }

        /// <summary>
        /// Charakteristická hodnota (5 % kvantil) celkového prodlouení pøi maximálním zatížení
        /// </summary>
        double eps_uk { get; set; }

        /// <summary>
        /// Povrchová charakteristika: 0 - hladká 1 - charakteristická 2 - vrubová 3 - žebrovaná 4 - koneèná
        /// </summary>
        int SurfaceChar { get; set; }

        /// <summary>
        /// Zpùsob výroby: 0 - válcováná 1 - støední 2 - navinutá
        /// </summary>
        int Production { get; set; }

        /// <summary>
        /// Typ diagramu pøi únosnosti v MSU: 0 - bilineární 1 - polygonální 2 - bilineární s omezením dotvarování
        /// </summary>
        int TypeULSDiagram { get; set; }

        /// <summary>
        /// Seznam materiálù pro konstrukèní fáze
        /// </summary>
        IList<IXEP_EmdPrestressMaterialData> MatForConStages { get; set; }
    }
}
