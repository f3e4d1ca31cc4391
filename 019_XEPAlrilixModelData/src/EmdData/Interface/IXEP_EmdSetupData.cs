using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// User settings for the section check: solver controls, check switches with their limits, and
    /// clear-spacing rules for PreT_ and PostT_ tendons. Most switches are ints, while the PreT_
    /// and PostT_ switches are bools and can only be on or off. A switch and its limit are separate
    /// properties, for example CheckMinBarDistance with MinBarDistance, CheckMaxSpacingShearLinks
    /// with MaxSpacingShearLinks, and CheckMaxSpacingReinf with MaxSpacingReinfDist; the interface
    /// ties them only by name. The percentage switches have no limit property in this interface.
    /// Units differ between limits, metres for the distances and millimetres for MinBarDiameter, so
    /// convert before comparing them.
    /// </summary>
    public interface IXEP_EmdSetupData : IXEP_EmdElemConvertor 
    {
        #region Uživatelské nastavení
        /// <summary>
        /// Nastavení øešení MSÚ kombinací zatìžení: poèet iterací nebo poèet bodù na tìžištnici.
        /// </summary>
        double LimCheck { get; set; }

        /// <summary>
        /// Výpoèet sil pro interakèní diagram: volba bodù nebo poèet výpoètù na bod.
        /// </summary>
        double NcalcCheck { get; set; }

        /// <summary>
        /// Souèinitel pro úèinný prùøez z øešení hvitelnosti
        /// </summary>
        double Coeffd { get; set; }

        /// <summary>
        /// Souèinitel pro posouzení na torzi
        /// </summary>
        double Coeffz { get; set; }

        /// <summary>
        /// Poèet pocítaných deformací a napìtí pro každé lame v prùøezu.
        /// </summary>
        int DivisionOfStrain { get; set; }

        /// <summary>
        /// Poèet bodù v øadì kontrolovaných tahù: 0 - pro 20 13 - pro 40 a dalších 26 - pro 120
        /// </summary>
        int NumberOfPointsInVerticalCut { get; set; }

        /// <summary>
        /// Minimální vodorovná vzdálenost prutù -- nezpuentovat 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinBarDistance { get; set; }

        /// <summary>
        /// Uhlochová, torzní pole --- nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxBarTorsion { get; set; }

        /// <summary>
        /// Minimální vodorovná vzdálenost prutù [m]
        /// </summary>
        double MinBarDistance { get; set; }

        /// <summary>
        /// Uhlochová, torzní pole [m/rad]
        /// </summary>        
        double MaxBarTorsion { get; set; }

        /// <summary>
        /// Minimální pomìr výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int Beam_CheckMinPercentage { get; set; }

        /// <summary>
        /// Maximální pomìr výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int Beam_CheckMaxPercentage { get; set; }

        /// <summary>
        /// Minimální prùmìr uložení - nevyhovuje 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinMandrelDiameter { get; set; }

        /// <summary>
        /// Separate from CheckMaxLongSpacing and CheckMaxTransvSpacingShear. Each switch is its own
        /// int, and none of the three has a spacing value beside it.
        /// </summary>
        int CheckMaxLongSpacingShear { get; set; }

        /// <summary>
        /// Maximální vzdálenost výztuže (dle EC) - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxTransvSpacingShear { get; set; }

        /// <summary>
        /// Minimální pomìr výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int Stirrups_CheckMinPercentage { get; set; }

        /// <summary>
        /// Maximální pomìr výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int Stirrups_CheckMaxPercentage { get; set; }


        /// <summary>
        /// The Column_ switches mirror the Beam_ and Stirrups_ minimum and maximum pairs. Like
        /// them, they carry no percentage value here.
        /// </summary>
        int Column_CheckMinPercentage { get; set; }

        int Column_CheckMaxPercentage { get; set; }

        /// <summary>
        /// Distinct from Transverse_CheckMinBarDiameter, which is the switch placed next to the
        /// MinBarDiameter value.
        /// </summary>
        int CheckMinBarDiameter { get; set; }

        int CheckMinNumBars { get; set; }

        /// <summary>
        /// Holds a count, not a 0/1 switch, though it is an int like the switches around it; names
        /// containing Check mark the switches.
        /// </summary>
        int MinNumBarsInCircularColumn { get; set; }

        /// <summary>
        /// Maximální podélná vzdálenost výztuže (celkem, max, huch a tok) - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxLongSpacing { get; set; }

        /// <summary>
        /// Minimální prùmìr prutu pozdélné výztuže - nevyhovuje 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int Transverse_CheckMinBarDiameter { get; set; }

        /// <summary>
        /// Minimální prùmìr prutu pozdélné výztuže [mm]
        /// </summary>
        double MinBarDiameter { get; set; }

        /// <summary>
        /// Zdvihového postupy souèasny poproto, nebo nekomprimovanemi silu v procent kotvách pøedpínacích výztuže - nevyhovuje 0  nekontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinRatioPrincipalReinf { get; set; }

        /// <summary>
        /// Maximální pomìr primarní výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxRatioPrincipalReinf { get; set; }

        /// <summary>
        /// Minimální pøíèný pomìr sekundární výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMintransverseRatioSecondaryReinf { get; set; }

        /// <summary>
        /// Minimální pøíèný pomìr sekundární výztuže ]%
        /// </summary>
        double MinTransverseRatioSecondaryReinf { get; set; }

        /// <summary>
        /// Maximální svislá vzdálenost primarní výztuže - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingPrincipalLongitudinalReinf { get; set; }

        /// <summary>
        /// Maximální svislá vzdálenost sekundární výztuže - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingSecondaryLongitudinalReinf { get; set; }

        /// <summary>
        /// Minimální pomìr smykové výztuže ]% - nevyhovuje 0  nekontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinRatioShearReinf { get; set; }

        /// <summary>
        /// Maximální vzdálenost spony - nevyhovuje 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingShearLinks { get; set; }

        /// <summary>
        /// Maximální pøíèná vzdálenost spony [m]
        /// </summary>
        double MaxSpacingShearLinks { get; set; }

        /// <summary>
        /// Minimální pomìr svislé výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinRatioVerticalReinf { get; set; }

        /// <summary>
        /// Maximální pomìr svislé výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxRatioVerticalReinf { get; set; }

        /// <summary>
        /// Maximální pøíèná vzdálenost svislé výztuže - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingVerticalReinf { get; set; }

        /// <summary>
        /// Minimální pomìr vodorovné výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinRatioHorizontalReinf { get; set; }

        /// <summary>
        /// Maximální svislá vzdálenost vodorovné výztuže - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingHorizontalReinf { get; set; }

        /// <summary>
        /// Minimální pomìr výztuže ]% - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMinRatioReinf { get; set; }

        /// <summary>
        /// Maximální svislá vzdálenost výztuže - nevyhovuje 0 kontrolovat 1 kontrolovat
        /// </summary>        
        int CheckMaxSpacingReinf { get; set; }

        /// <summary>
        /// Maximální vzdálenost svislé výztuže [m]
        /// </summary>
        double MaxSpacingReinfDist { get; set; }

        /// <summary>
        /// 0 – podìly zatìžovacích sil jsou pøipoèteny k podìlùm zatìžení z modelu 1 – podìly sil zatìžení jsou nastaveny uživatelem
        /// </summary>
        bool MeasJackingForces { get; set; }

        /// <summary>
        /// 0 – zatížení zdvihem je generováno pro kotvy pøímého pøedpínacího svazku 1 – zatížení zdvihem je generováno pro oba kotvy pøedpínacího svazku
        /// </summary>
        bool IndirectLoad { get; set; }

        /// <summary>
        /// Pøedpìtý beton – Minimální vodorovná svìtlá vzdálenost mezi sousednimi kabely nebo pruty
        /// </summary>        
        bool PreT_CheckMinClearHorizSpacing { get; set; }

        /// <summary>
        /// Velikost pøiètené hodnoty maximálního støedu zrna výztuže k vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PreT_AddonAggregateSizeHoriz { get; set; }

        /// <summary>
        /// Velikost ní násobku prùmìru kabelu nebo prutu pøíslínìho pøedpínacího svazku k vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PreT_MultiplicationTendonDiamHoriz { get; set; }

        /// <summary>
        /// Pøedpìtý beton – Hodnota vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PreT_MinClearHorizSpacing { get; set; } 

        /// <summary>
        /// Pøedpìtý beton – Minimální svislá svìtlá vzdálenost mezi sousednimi kabely nebo pruty
        /// </summary>
        bool PreT_CheckMinClearVertSpacing { get; set; }

        /// <summary>
        /// Velikost pøiètené hodnoty maximálního støedu zrna výztuže ke svislé svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PreT_AddonAggregateSizeVert { get; set; }

        /// <summary>
        /// Velikost ní násobku prùmìru kabelu nebo prutu pøíslínìho pøedpínacího svazku ke svislé svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PreT_MultiplicationTendonDiamVert { get; set; }
        
        /// <summary>
        /// Dotahovaný beton – Minimální vodorovná svìtlá vzdálenost mezi sousednimi kabely nebo pruty
        /// </summary>
        bool PostT_CheckMinClearHorizSpacing { get; set; }

        /// <summary>
        /// Velikost pøiètené hodnoty maximálního støedu zrna výztuže k vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_AddonAggregateSizeHoriz { get; set; }

        /// <summary>
        /// Velikost ní násobku prùmìru kabelu nebo prutu pøíslínìho pøedpínacího svazku k vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_MultiplicationTendonDiamHoriz { get; set; }

        /// <summary>
        /// Dotahovaný beton – Hodnota vodorovné svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_MinClearHorizSpacing { get; set; }

        /// <summary>
        /// Dotahovaný beton – Minimální svislá svìtlá vzdálenost mezi sousednimi kabely nebo pruty
        /// </summary>
        bool PostT_CheckMinClearVertSpacing { get; set; }

        /// <summary>
        /// Velikost pøiètené hodnoty maximálního støedu zrna výztuže ke svislé svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_AddonAggregateSizeVert { get; set; }

        /// <summary>
        /// Velikost ní násobku prùmìru kabelu nebo prutu pøíslínìho pøedpínacího svazku ke svislé svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_MultiplicationTendonDiamVert { get; set; }        

        /// <summary>
        /// Dotahovaný beton – Hodnota svislé svìtlé vzdálenosti mezi sousednimi kabely nebo pruty
        /// </summary>
        double PostT_MinClearVertSpacing { get; set; }
        #endregion
    }
}
