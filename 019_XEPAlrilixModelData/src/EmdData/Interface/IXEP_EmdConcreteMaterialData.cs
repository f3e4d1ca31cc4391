using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Materiál pro beton
    /// </summary>
    public interface IXEP_EmdConcreteMaterialData : IXEP_EmdElemConvertor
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
        /// Bezpeèný modul pružnosti v tahu
        /// </summary>
        double G { get; set; }

        /// <summary>
        /// Modul pružnosti v tlaku pro okamžité zatížení
        /// </summary>
        double Ecm { get; set; }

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
        /// Charakteristická hodnota pevnosti v tlaku
        /// </summary>
        double fck { get; set; }

        /// <summary>
        /// Stø. hodnota pevnosti v tahu
        /// </summary>
        double fctm { get; set; }

        /// <summary>
        /// Lower tensile fractile, stored rather than derived here. In EN 1992-1-1 it is 0.7 fctm
        /// and fctk_95 is 1.3 fctm, so fctm 2.9 gives about 2.0 and 3.8. Keep the three consistent,
        /// since nothing here recomputes them.
        /// </summary>
        double fctk_05 { get; set; }

        /// <summary>
        /// Mezní deformace betonu v tlaku EC 1992-1-1
        /// </summary>
        double eps_c2 { get; set; }   

        /// <summary>
        /// Mezní deformace betonu v tlaku EC 1992-1-1
        /// </summary>
        double eps_cu2 { get; set; }

        /// <summary>
        /// Mezní deformace betonu v tlaku EC 1992-1-1
        /// </summary>
        double eps_c3 { get; set; }

        /// <summary>
        /// Mezní deformace betonu v tlaku EC 1992-1-1
        /// </summary>
        double eps_cu3 { get; set; }

        /// <summary>
        /// Stø. hodnota pevnosti betonu v tlaku
        /// </summary>
        double fcm { get; set; }

        /// <summary>
        /// Pøíznak, zda se jedná o materiál s pøídavkem støepkového køemièitého úletu
        /// </summary>
        bool SilicaFume { get; set; }

        /// <summary>
        /// Typ diagramu pøi únosnosti v MSU: 0 - parabolický 1 - paraboliecký s vìtevní 2 - polygonální 3 - úseèkový
        /// </summary>
        int TypeULSDiagram { get; set; }

        /// <summary>
        /// Tøída cementu podle ACI318
        /// </summary>
        int CementClass { get; set; }

        /// <summary>
        /// Maximální velikost kameniva
        /// </summary>
        double dg { get; set; }

        /// <summary>
        /// Exponent úhrnového køivky pro ACI221
        /// </summary>
        double n { get; set; }

        /// <summary>
        /// Upper tensile fractile, the partner of fctk_05. Both are plain settable values, so
        /// changing fctm does not update either.
        /// </summary>
        double fctk_95 { get; set; }

        /// <summary>
        /// Typ kameniva: 0 - køemiité 1 - vápencove
        /// </summary>
        int TypeOfAggregate { get; set; }

        /// <summary>
        /// Seznam materiálù pro konstrukèní fáze
        /// </summary>
        IList<IXEP_EmdConcreteMaterialData> MatForConStages { get; set; }
    }
}
