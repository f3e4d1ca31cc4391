/*
 * Holds setup values for reinforcement and tendon detailing checks as plain properties. None of
 * the convertor members is implemented, and each one throws NotSupportedException, so the object
 * is filled only through its setters. The class has no constructor, so every number starts at 0
 * and every flag at false.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdSetupData : IXEP_EmdSetupData, IXEP_EmdElemConvertor
    {
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// LimCheck, NcalcCheck, Coeffd and Coeffz are plain doubles, and this class enforces no
        /// range on them.
        /// </summary>
        public double LimCheck { get; set; }
        public double NcalcCheck { get; set; }
        public double Coeffd { get; set; }
        public double Coeffz { get; set; }
        public int DivisionOfStrain { get; set; }
        public int NumberOfPointsInVerticalCut { get; set; }
        /// <summary>
        /// Most Check switches in this part are typed int rather than bool, so any integer a caller
        /// stores is kept as it is. Where a limit value exists, it sits next to its switch, as
        /// MinBarDistance does with CheckMinBarDistance.
        /// </summary>
        public int CheckMinBarDistance { get; set; }
        public int CheckMaxBarTorsion { get; set; }
        public double MinBarDistance { get; set; }
        public double MaxBarTorsion { get; set; }
        /// <summary>
        /// The Beam_, Stirrups_, Column_ and Transverse_ prefixes keep separate switches whose
        /// names otherwise match, so each prefix must be set on its own.
        /// </summary>
        public int Beam_CheckMinPercentage { get; set; }
        public int Beam_CheckMaxPercentage { get; set; }
        public int CheckMinMandrelDiameter { get; set; }
        public int CheckMaxLongSpacingShear { get; set; }
        public int CheckMaxTransvSpacingShear { get; set; }
        public int Stirrups_CheckMinPercentage { get; set; }
        public int Stirrups_CheckMaxPercentage { get; set; }
        public int Column_CheckMinPercentage { get; set; }
        public int Column_CheckMaxPercentage { get; set; }
        public int CheckMinBarDiameter { get; set; }
        public int CheckMinNumBars { get; set; }
        public int MinNumBarsInCircularColumn { get; set; }
        public int CheckMaxLongSpacing { get; set; }
        public int Transverse_CheckMinBarDiameter { get; set; }
        public double MinBarDiameter { get; set; }
        public int CheckMinRatioPrincipalReinf { get; set; }
        public int CheckMaxRatioPrincipalReinf { get; set; }
        public int CheckMintransverseRatioSecondaryReinf { get; set; }
        public double MinTransverseRatioSecondaryReinf { get; set; }
        public int CheckMaxSpacingPrincipalLongitudinalReinf { get; set; }
        public int CheckMaxSpacingSecondaryLongitudinalReinf { get; set; }
        public int CheckMinRatioShearReinf { get; set; }
        public int CheckMaxSpacingShearLinks { get; set; }
        public double MaxSpacingShearLinks { get; set; }
        public int CheckMinRatioVerticalReinf { get; set; }
        public int CheckMaxRatioVerticalReinf { get; set; }
        public int CheckMaxSpacingVerticalReinf { get; set; }
        public int CheckMinRatioHorizontalReinf { get; set; }
        public int CheckMaxSpacingHorizontalReinf { get; set; }
        public int CheckMinRatioReinf { get; set; }
        public int CheckMaxSpacingReinf { get; set; }
        public double MaxSpacingReinfDist { get; set; }
        /// <summary>
        /// From here on, the switches are typed bool rather than int.
        /// </summary>
        public bool MeasJackingForces { get; set; }
        public bool IndirectLoad { get; set; }
        /// <summary>
        /// The PreT_ group pairs each check switch with an aggregate-size addon and a
        /// tendon-diameter multiplier, in a horizontal and a vertical variant. Only the horizontal
        /// variant also has a minimum clear spacing.
        /// </summary>
        public bool PreT_CheckMinClearHorizSpacing { get; set; }
        public double PreT_AddonAggregateSizeHoriz { get; set; }
        public double PreT_MultiplicationTendonDiamHoriz { get; set; }
        public double PreT_MinClearHorizSpacing { get; set; }
        public bool PreT_CheckMinClearVertSpacing { get; set; }
        public double PreT_AddonAggregateSizeVert { get; set; }
        public double PreT_MultiplicationTendonDiamVert { get; set; }
        /// <summary>
        /// The PostT_ group holds the same horizontal and vertical values, and here both variants
        /// also carry a minimum clear spacing.
        /// </summary>
        public bool PostT_CheckMinClearHorizSpacing { get; set; }
        public double PostT_AddonAggregateSizeHoriz { get; set; }
        public double PostT_MultiplicationTendonDiamHoriz { get; set; }
        public double PostT_MinClearHorizSpacing { get; set; }
        public bool PostT_CheckMinClearVertSpacing { get; set; }
        public double PostT_AddonAggregateSizeVert { get; set; }
        public double PostT_MultiplicationTendonDiamVert { get; set; }
        public double PostT_MinClearVertSpacing { get; set; }
    }
}
