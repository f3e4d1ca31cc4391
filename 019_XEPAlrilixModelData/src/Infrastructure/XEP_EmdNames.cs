/*
 * Defines, as string constants, the tag, attribute and value texts used for the model data,
 * grouped by topic. The topics are member, load, internal forces, cross-section, construction
 * stage, reinforcement, stirrup, check, defaults, material, tendon and setup. Everything sits in
 * one static class of const fields, so there is no state, no construction and no order of calls to
 * respect. Each field is a compile-time constant, so its text is copied into every assembly that
 * references it, and a changed value only reaches those assemblies after they are rebuilt. Several
 * fields in different groups hold the same text, so equal text alone does not tell which field was
 * meant.
 */
using System;

namespace XEP_AlrilixModelData.Infrastructure
{
  /// <summary>
  /// The class is static and has only const members, so it cannot be instantiated. Each value can
  /// stand wherever C# requires a constant, such as a switch case label or an attribute argument.
  /// Two case labels with equal text, for example c_keyID and c_keyLoadID, are a compile error in
  /// one switch, so shared values cannot be told apart that way.
  /// </summary>
  public static class XEP_EmdNames
  {
    //////////////////////////////////////////////////////////////////
    /// IO
    public const string c_keyIO = "IO"; // ROOT
    /// <summary>
    /// "ID" is the value of four fields: c_keyID, c_keyLoadID, c_keyInternalForcesID and
    /// c_keyStirrupZoneID. They are interchangeable as strings, and changing one does not change
    /// the others.
    /// </summary>
    public const string c_keyID = "ID"; // ROOT Attribute
    /// <summary>
    /// "Dx" differs from c_keyStirrupDX ("DX") only in letter case. An ordinal or default string
    /// comparison keeps them apart, while a case-insensitive one such as
    /// StringComparer.OrdinalIgnoreCase would treat them as the same key.
    /// </summary>
    public const string c_keyDx = "Dx"; // additional for RCIO

    // Member tags
    public const string c_keyMember = "Member";
    /// <summary>
    /// "Section" is also the value of c_keyReinforcementSection, and the "Member" text of
    /// c_keyMember is also the value of c_keyMemberInfoRoot.
    /// </summary>
    public const string c_keySection = "Section";
    public const string c_keyLength = "Length";
    public const string c_keyMaterial = "Material";
    /// <summary>
    /// Same text as c_keyLoadType in the load group.
    /// </summary>
    public const string c_keyType = "Type";

    // Member data tags
    public const string c_keyMemberData = "MemberData"; // ROOT    
    // Attribute in member data
    public const string c_keyRefMaterial = "@Material"; // Root attribute
    /// <summary>
    /// Same value as c_keyIsPhasedAttr in the cross-section group, so editing one without the other
    /// makes two keys that currently match differ.
    /// </summary>
    public const string c_keyNoNameAttribute = "NoNameAttribut"; // ROOT ATRIBUTE
    public const string c_keyGeneral = "General"; // child of MemberData
    // in general
    public const string c_keyIsPrismatic = "IsPrismatic";

    // member information
    public const string c_keyMemberInfoRoot = "Member";
    /// <summary>
    /// "Name" is also the value of c_KeyConStagesName and c_keyMaterialName.
    /// </summary>
    public const string c_keyMemberInfoName = "Name";

    // Laod combinations
    public const string c_keyLoad = "Load";
    public const string c_keyLoadID = "ID";
    public const string c_keyLoadType = "Type";
    public const string c_keyLoadLimitState = "LimitState";
    public const string c_keyLoadCombiKey = "CombiKey";
    public const string c_keyLoadCombiType = "CombiType";
    public const string c_keyLoadLoadName = "LoadName";
    public const string c_keyLoadActionType = "ActionType";

    // internal forces
    public const string c_keyInternalForces = "InternalForces";
    public const string c_keyInternalForcesID = "ID";
    /// <summary>
    /// The six component keys N, My, Mz, Mx, Vy and Vz are short case-sensitive strings. My, Mz and
    /// Mx differ only in their last letter, so each must be compared whole, never by prefix or by
    /// length.
    /// </summary>
    public const string c_keyInternalForcesN = "N";
    public const string c_keyInternalForcesMy = "My";
    public const string c_keyInternalForcesMz = "Mz";
    public const string c_keyInternalForcesMx = "Mx";
    public const string c_keyInternalForcesVy = "Vy";
    public const string c_keyInternalForcesVz = "Vz";
    public const string c_keyInternalForcesIsCritical = "IsCritical";
    // subcombinations
    public const string c_keyIFSubCombiConstrStage = "ConstrStage";
    public const string c_keyIFSubCombiLongTerm = "LongTerm";
    public const string c_keyIFSubCombiOnlyVariable = "OnlyVariable";
    /// <summary>
    /// Some subcombination values are prefixes of others. "OnlyPermanent" begins
    /// "OnlyPermanentWithoutPrestress", and "Primary" and "Secondary" begin the two
    /// PrestressDifference values, so a StartsWith test picks up more than one key.
    /// </summary>
    public const string c_keyIFSubCombiOnlyPermanent = "OnlyPermanent";
    public const string c_keyIFSubCombiOnlyPermWoPrestress = "OnlyPermanentWithoutPrestress";
    public const string c_keyIFSubCombiOnlySelfWeight = "OnlySelfWeight";
    public const string c_keyIFSubCombiPrimary = "Primary";
    public const string c_keyIFSubCombiSecondary = "Secondary";
    public const string c_keyIFSubCombiPrimaryDiff = "PrimaryPrestressDifference";
    public const string c_keyIFSubCombiSecondaryDiff = "SecondaryPrestressDifference";
    public const string c_keyIFSubCombiInitial = "Initial";

    // SLS internal forces
    public const string c_keySLSInternalForces = "InternalForcesSLS";
    // combination types
    public const string c_keyIFSLSCombiCharacteristic = "Char";
    /// <summary>
    /// These two values and "Char" of c_keyIFSLSCombiCharacteristic are short forms. "Quasi" and
    /// "Freq" also begin the Quasi_ and Freq_ keys in the setup group. The SLS group name
    /// "InternalForcesSLS" begins with the text of c_keyInternalForces, so a prefix match there
    /// catches both.
    /// </summary>
    public const string c_keyIFSLSCombiQuasiPermanent = "Quasi";
    public const string c_keyIFSLSCombiFrequent = "Freq";

    // Value entries
    public const string c_Value_eConcrete = "eConcrete";
    /// <summary>
    /// The c_Value_ fields are entry values rather than tag names. Each of these seven begins with
    /// a lower-case e, so "eConcrete" never equals the "Concrete" tag of c_keyConcrete.
    /// </summary>
    public const string c_Value_eStrand = "eStrand";
    public const string c_Value_ePlainRoundWire = "ePlainRoundWire";
    public const string c_Value_eDeformedWire = "eDeformedWire";
    public const string c_Value_ePlainRoundBar = "ePlainRoundBar";
    public const string c_Value_eDeformedBar = "eDeformedBar";
    public const string c_Value_eRsteel = "eRsteel";

    // Zones
    public const string c_Value_ZonePosBefore = "Before";
    /// <summary>
    /// One of three zone position values, named with the same c_Value_ prefix as the material
    /// entries above.
    /// </summary>
    public const string c_Value_ZonePosCurrent = "Current";
    public const string c_Value_ZonePosAfter = "After";

    // Cross-section
    public const string c_keyCrossSection = "CrossSection";
    public const string c_keyGeometry = "Geometry";
    public const string c_keyComponent = "Component";
    public const string c_keyShape = "Shape";
    public const string c_keyPoint = "Point";
    /// <summary>
    /// Upper-case "X" and "Y" here and lower-case "y" and "z" just below are distinct keys under
    /// case-sensitive comparison. c_keyBarX and c_keyBarY reuse the same "X" and "Y" texts.
    /// </summary>
    public const string c_keyPointX = "X";
    public const string c_keyPointY = "Y";
    public const string c_keysmallY = "y";
    public const string c_keysmallZ = "z";
    public const string c_keyLcs = "LCS";
    public const string c_keyPrincipal = "Principal";
    public const string c_keyFibres = "Fibres";
    public const string c_keyFibre = "Fibre";
    public const string c_keyFlag = "Flag";
    public const string c_keyFormCode = "FormCode";
    /// <summary>
    /// "D" is also the value of c_keyBarD, c_keyStirrupD and c_keyIO_D. "B" and "H" occur only
    /// here.
    /// </summary>
    public const string c_keyD = "D";
    public const string c_keyB = "B";
    public const string c_keyH = "H";
    /// <summary>
    /// "PresenceInStages" and "PresenceInStage" differ only by the final s, so a StartsWith test
    /// for the singular also matches the plural.
    /// </summary>
    public const string c_keyPresenceInStages = "PresenceInStages";
    public const string c_keyPresenceInStage = "PresenceInStage";
    public const string c_keyRefConStages = "@ConStages";
    public const string c_keyConStageNo = "ConStageNo";
    public const string c_keyIsPhased = "IsPhased";
    /// <summary>
    /// Holds the same text as c_keyNoNameAttribute near the top of the class.
    /// </summary>
    public const string c_keyIsPhasedAttr = "NoNameAttribut";
    public const string c_keyStageRemoving = "StageRemoving";

    // Construction stages
    public const string c_keyConStages = "ConStages";
    public const string c_KeyConStagesName = "Name";
    public const string c_KeyConStagesDescription = "Description";
    public const string c_KeyConStagesLastPhase = "LastPhase";
    /// <summary>
    /// "Prestressing" is also the value of c_keyPrestressing in the setup group.
    /// </summary>
    public const string c_KeyConStagesPrestressing = "Prestressing";
    public const string c_KeyConStagesMatModifGroup = "MatModifGroup";
    public const string c_keyPrestressLC = "PrestressLC";

    // Reinforcement
    public const string c_keyReinforcement = "Reinforcement";
    public const string c_typeOfReinforcement = "TypeOfReinforcement";

    // Bars
    public const string c_keyBar = "Bar";
    public const string c_keyBarX = "X";
    public const string c_keyBarY = "Y";
    public const string c_keyBarD = "D";
    public const string c_keyBarComponentID = "ComponentID";
    public const string c_keyBarMaterial = "Material";
    /// <summary>
    /// "IsActive" is shared with c_keyStirrupIsActive and c_keyIsActive, and "IsDetailing" with
    /// c_keyStirrupIsDetailing.
    /// </summary>
    public const string c_keyBarIsActive = "IsActive";
    public const string c_keyBarIsDetailing = "IsDetailing";

    public const string c_keyReinforcementSection = "Section";
    /// <summary>
    /// The value is "BarsPrismatic", not the "IsPrismatic" text of c_keyIsPrismatic, so the two are
    /// separate keys.
    /// </summary>
    public const string c_keyReinforcementBarIsPrismatic = "BarsPrismatic";

    // stirrup staff
    public const string c_keyStirrupZone = "StirrupZone";
    public const string c_keyStirrupZoneID = "ID";
    public const string c_keyStirrupZoneMaterial = "Material";
    public const string c_keyStirrupZoneZoneBeg = "ZoneBeg";
    public const string c_keyStirrupZoneZoneEnd = "ZoneEnd";
    public const string c_keyStirrupZoneIsAutoCutsCalc = "IsAutoCutsCalc";
    public const string c_keyStirrupZoneNumCutUser = "NumCutUser";
    public const string c_keyStirrupZonePosition = "Position";
    /// <summary>
    /// Contains the Greek character ϕ. This is a different Unicode character from the φ in
    /// c_keyTypePhi and c_keyPhi, so an ordinal comparison never matches one against the other, and
    /// the source file's encoding must keep it.
    /// </summary>
    public const string c_keyStirrupZoneCoef = "Coeff_ϕ_m";
    /// <summary>
    /// "Stirrup" begins "StirrupZone", "StirrupZoneShape" and "StirrupChars", so only a
    /// whole-string comparison singles it out.
    /// </summary>
    public const string c_keyStirrup = "Stirrup";
    public const string c_keyStirrupZoneShape = "StirrupZoneShape";
    public const string c_keyStirrupBranch = "Branch";

    public const string c_keyStirrupIsActive = "IsActive";
    public const string c_keyStirrupIsDetailing = "IsDetailing";
    public const string c_keyStirrupIsTorsion = "IsTorsion";
    public const string c_keyStirrupDX = "DX";
    public const string c_keyStirrupD = "D";
    public const string c_keyStirrupMultiply = "Multiply";
    /// <summary>
    /// "DsL", "DsR" and "Dss" share the first two characters and differ only in the third, again
    /// case-sensitively.
    /// </summary>
    public const string c_keyStirrupDsL = "DsL";
    public const string c_keyStirrupDsR = "DsR";
    public const string c_keyStirrupDss = "Dss";
    /// <summary>
    /// Same text as c_keyPoint in the cross-section group.
    /// </summary>
    public const string c_keyStirrupPoint = "Point";

    // StirrupChars
    public const string c_keyIOCS = "CS";
    /// <summary>
    /// "Beam" equals c_keyBeam, "Angle" below equals c_keyAngle, and "D" equals c_keyD. Only "CS",
    /// "StirrupChars", "ss" and "Ns" are unique to this group.
    /// </summary>
    public const string c_keyIOBeam = "Beam";
    public const string c_keyIOStirrupChars = "StirrupChars";
    public const string c_keyIO_D = "D";
    public const string c_keyIO_ss = "ss";
    public const string c_keyIO_Angle = "Angle";
    public const string c_keyIO_Ns = "Ns";

    // Checks
    public const string c_keySectionCheck = "SectionChecks";
    /// <summary>
    /// "SLS" also appears inside "InternalForcesSLS", so a Contains test for it matches that key
    /// too. "ULS" appears only here.
    /// </summary>
    public const string c_keySectionCheckSLS = "SLS";
    public const string c_keySectionCheckULS = "ULS";
    public const string c_keyIsActive = "IsActive";

    /// <summary>
    /// These three values are identical, in the same order, to the property names of
    /// IXEP_EmdSectionCheckSlsData.
    /// </summary>
    public const string c_keyCheckStressLimitation = "CheckStressLimitation";
    public const string c_keyCheckCrackWidth = "CheckCrackWidth";
    public const string c_keyCheckDeflection = "CheckDeflection";

    /// <summary>
    /// These four values are identical, in the same order, to the property names of
    /// IXEP_EmdSectionCheckUlsData.
    /// </summary>
    public const string c_keyCheckCapacityResponse = "CheckCapacityResponse";
    public const string c_keyCheckCapacityDiagram = "CheckCapacityDiagram";
    public const string c_keyCheckShearAndTorsion = "CheckShearAndTorsion";
    public const string c_keyCheckDetailingProvision = "CheckDetailingProvision";

    /// <summary>
    /// "Concrete" begins "ConcreteSIA", and it differs from the "eConcrete" value entry only by
    /// that leading e.
    /// </summary>
    public const string c_keyConcrete = "Concrete";
    public const string c_keyConcreteSIA = "ConcreteSIA";
    public const string c_keyMemberType = "MemberType";
    // Defaults
    public const string c_keyDefaults = "Defaults";
    public const string c_keySolver = "Solver";
    public const string c_keyCreep = "Creep";
    /// <summary>
    /// "Typeφ" and "φ" use the Greek φ. That character differs from the ϕ used in
    /// c_keyStirrupZoneCoef, c_keyϕ_m_min and c_keyϕ_min.
    /// </summary>
    public const string c_keyTypePhi = "Typeφ";
    public const string c_keyPhi = "φ";
    public const string c_keyRH = "RH";
    public const string c_keyDesignWorkingLife = "DesignWorkingLife";
    public const string c_keyMaterials = "Materials";

    public const string c_keyLongitudinal = "Longitudinal";
    public const string c_keyLongitudinalMaterial = "@Material";
    public const string c_keyLongitudinalUpper = "Upper";
    /// <summary>
    /// "Lower" is also the value of c_keyCorrosionLower. "Upper", "Side" and "Main" appear only in
    /// this group.
    /// </summary>
    public const string c_keyLongitudinalLower = "Lower";
    public const string c_keyLongitudinalSide = "Side";
    public const string c_keyLongitudinalMain = "Main";
    public const string c_keyLongitudinalCover = "Cover";
    public const string c_keyLongitudinalTypeOfCover = "TypeOfCover";
    /// <summary>
    /// "Diameter" is shared with c_keyStirrupsDiameter and c_keyMaterialDiameter.
    /// </summary>
    public const string c_keyLongitudinalDiameter = "Diameter";
    public const string c_keyBeam = "Beam";
    /// <summary>
    /// "Beam" begins "BeamSlab" as well as the tendon keys "BeamMapping", "BeamSectionID" and
    /// "BeamInSection", so it must be compared whole.
    /// </summary>
    public const string c_keyBeamSlab = "BeamSlab";
    public const string c_keyColumn = "Column";

    public const string c_keyStirrups = "Stirrups";
    public const string c_keyStirrupsMaterial = "@Material";
    public const string c_keyStirrupsDiameter = "Diameter";
    public const string c_keyAngle = "Angle";
    public const string c_keyNumberOfCuts = "NumberOfCuts";

    public const string c_keyCorrosionMinCover = "MinCover";
    public const string c_keyDifferentSurfacesMinCover = "DifferentSurfaces";
    public const string c_keyCorrosionLower = "Lower";

    public const string c_keyCorrosionAttack = "CorrosionAttack";
    public const string c_keyCorrosionCarbonation = "Carbonation";
    public const string c_keyCorrosionChlorides = "Chlorides";
    /// <summary>
    /// "Chlorides" is a prefix of "ChloridesSea", the same prefix pattern as elsewhere in this
    /// class.
    /// </summary>
    public const string c_keyCorrosionChloridesSea = "ChloridesSea";
    public const string c_keyCorrosionFreezeThaw = "FreezeThaw";
    public const string c_keyCorrosionChemical = "Chemical";

    public const string c_keyMaterialName = "Name"; 
    /// <summary>
    /// "E" begins "Es" and "Ecm", and "G" sits beside "IndependentG". These short keys rely on
    /// exact, case-sensitive matching.
    /// </summary>
    public const string c_keyMaterialE = "E"; 
    public const string c_keyMaterialG = "G"; 
    public const string c_keyMaterialEs = "Es"; 
    public const string c_keyMaterialEcm = "Ecm"; 
    public const string c_keyMaterialThermalExpansion = "ThermalExpansion"; 
    public const string c_keyMaterialUnitMass = "UnitMass"; 
    public const string c_keyMaterialPoisson = "Poisson"; 
    public const string c_keyMaterialSpecificHeat = "SpecificHeat"; 
    public const string c_keyMaterialThermalConductivity = "ThermalConductivity"; 
    /// <summary>
    /// Keys such as "fck", "fcm", "fctm", "fctk_05" and "fctk_95" start with a lower-case letter,
    /// so any comparison or conversion that changes case loses the match.
    /// </summary>
    public const string c_keyMaterialfck = "fck"; 
    public const string c_keyMaterialfctm = "fctm"; 
    public const string c_keyMaterialfctk_05 = "fctk_05"; 
    public const string c_keyMaterialeps_c2 = "eps_c2"; 
    public const string c_keyMaterialeps_cu2 = "eps_cu2"; 
    public const string c_keyMaterialeps_c3 = "eps_c3"; 
    public const string c_keyMaterialeps_cu3 = "eps_cu3"; 
    public const string c_keyMaterialfcm = "fcm"; 
    public const string c_keyMaterialSilicaFume = "SilicaFume"; 
    public const string c_keyMaterialTypeULSDiagram = "TypeULSDiagram"; 
    public const string c_keyMaterialCementClass = "CementClass"; 
    public const string c_keyMaterialdg = "dg"; 
    public const string c_keyMaterialn = "n"; 
    public const string c_keyMaterialfctk_95 = "fctk_95"; 
    public const string c_keyMaterialTypeOfAggregate = "TypeOfAggregate";
    public const string c_keyMaterialIndependentG = "IndependentG"; 
    public const string c_keyMaterialLogDecrement = "LogDecrement";
    public const string c_keyMaterialBarSurface = "BarSurface";
    public const string c_keyMaterial_fyk = "fyk";
    /// <summary>
    /// Holds the same "eps_uk" text as c_keyMaterialeps_uk further down. The two identifiers differ
    /// only by the underscore after Material.
    /// </summary>
    public const string c_keyMaterial_eps_uk = "eps_uk";
    /// <summary>
    /// "k" is also the value of c_keyk in the setup group.
    /// </summary>
    public const string c_keyMaterial_k = "k";
    public const string c_keyMaterial_ftk = "ftk";
    public const string c_keyMaterial_Class = "Class";
    public const string c_keyMaterialReinforcement_Type = "Reinforcement_Type";
    public const string c_keyMaterialFabrication = "Fabrication";
    public const string c_keyMaterialDiameter = "Diameter";
    public const string c_keyMaterialArea = "Area";
    public const string c_keyMaterialfpk = "fpk";
    public const string c_keyMaterialfp01k = "fp01k";
    public const string c_keyMaterialeps_uk = "eps_uk";
    public const string c_keyMaterialSurfaceChar = "SurfaceChar";
    public const string c_keyMaterialProduction = "Production";

    // prestressing

    public const string c_keyForConStageName = "ForConStage";

    // Tendon
    public const string c_keyTendon = "Tendon";
    /// <summary>
    /// "Tendon" begins "TendonGeom", "TendonBar", "TendonSectionID", "TendonType", "TendonStress"
    /// and "TendonLosses".
    /// </summary>
    public const string c_keyTendonGeom = "TendonGeom";
    public const string c_keyNumElemnsInTendon = "NumElemnsInTendon";
    public const string c_keyNumTendonsInGroup = "NumTendonsInGroup";
    public const string c_keyDuctDiam = "DuctDiam";
    public const string c_keyTendonDuctMaterial = "DuctMaterial";
    public const string c_keyBeamMapping = "BeamMapping";
    public const string c_keyBeamSectionID = "BeamSectionID";
    public const string c_keyBeamInSection = "BeamInSection";
    public const string c_keyTendonBar = "TendonBar";
    public const string c_keyTendonSectionID = "TendonSectionID";
    public const string c_keyTendonType = "TendonType";
    public const string c_keyTendonStress = "TendonStress";
    public const string c_keyFinalStress = "FinalStress";
    public const string c_keySAT = "SAT";
    public const string c_keyLED = "LED";
    public const string c_keyIsValid = "IsValid";
    public const string c_keyTendonLosses = "TendonLosses";
    public const string c_key_Frictional_loss = "FrictionalLoss";
    public const string c_keyAnchorage_set_loss = "AnchorageSetLoss";
    public const string c_keyShort_term_relax = "ShortTermRelax";
    public const string c_keyRelaxation_to_be_passed = "RelaxationToBePassed";
    public const string c_keyRelaxation_passed = "RelaxationPassed";

    // Setup

    public const string c_keySetup = "Setup";
    /// <summary>
    /// "Setup" begins the "SetupNA" value of c_keySetupNA.
    /// </summary>
    public const string c_keyLimCheck = "LimCheck";
    public const string c_keyNcalcCheck = "NcalcCheck";
    public const string c_keyCoeffd = "Coeffd";
    public const string c_keyCoeffz = "Coeffz";
    public const string c_keyIntDiagram = "IntDiagram";
    public const string c_keyMethod = "Method";
    public const string c_keyDivisionOfStrain = "DivisionOfStrain";
    public const string c_keyNumberOfPointsInVerticalCut = "NumberOfPointsInVerticalCut";
    public const string c_keyShear = "Shear";
    /// <summary>
    /// "θ" is the first character of "θ_0", "θ_min", "θ_max" and the θ_f_ keys, so a prefix test on
    /// it matches all of them.
    /// </summary>
    public const string c_keyTheta = "θ";
    public const string c_keyShearBetweenWebAndFlanges = "ShearBetweenWebAndFlanges";
    public const string c_keyAngleOfCompressionStrut = "AngleOfCompressionStrut";
    public const string c_keyCrackingForces = "CrackingForces";
    public const string c_keyTypeStrengthForCrackingForces = "TypeStrengthForCrackingForces";
    public const string c_keyDeflections = "Deflections";
    public const string c_keyMaxTotalDeflection1D = "MaxTotalDeflection1D";
    public const string c_keyMaxAdditionalDeflection1D = "MaxAdditionalDeflection1D";
    public const string c_keyDetProv = "DetProv";
    /// <summary>
    /// Several keys here come in pairs: the value key and the same text with "Check" in front.
    /// Examples are MinBarDistance, MaxBarTorsion, MinBarDiameter and MaxSpacingShearLinks.
    /// </summary>
    public const string c_keyCheckMinBarDistance = "CheckMinBarDistance";
    public const string c_keyMinBarDistance = "MinBarDistance";
    public const string c_keyCheckMaxBarTorsion = "CheckMaxBarTorsion";
    public const string c_keyMaxBarTorsion = "MaxBarTorsion";
    public const string c_keyCheckMinPercentage = "CheckMinPercentage";
    public const string c_keyCheckMaxPercentage = "CheckMaxPercentage";
    public const string c_keyCheckMinMandrelDiameter = "CheckMinMandrelDiameter";
    public const string c_keyCheckMaxLongSpacingShear = "CheckMaxLongSpacingShear";
    public const string c_keyCheckMaxLongSpacingTorsion = "CheckMaxLongSpacingTorsion";
    public const string c_keyCheckMaxTransvSpacingShear = "CheckMaxTransvSpacingShear";
    public const string c_keyCheckMinBarDiameter = "CheckMinBarDiameter";
    public const string c_keyCheckMinNumBars = "CheckMinNumBars";
    public const string c_keyMinNumBarsInCircularColumn = "MinNumBarsInCircularColumn";
    public const string c_keyTransverse = "Transverse";
    public const string c_keyCheckMaxLongSpacing = "CheckMaxLongSpacing";
    public const string c_keyMinBarDiameter = "MinBarDiameter";
    public const string c_keyCheckMinRatioPrincipalReinf = "CheckMinRatioPrincipalReinf";
    public const string c_keyCheckMaxRatioPrincipalReinf = "CheckMaxRatioPrincipalReinf";
    public const string c_keyCheckMintransverseRatioSecondaryReinf = "CheckMintransverseRatioSecondaryReinf";
    public const string c_keyMinTransverseRatioSecondaryReinf = "MinTransverseRatioSecondaryReinf";
    public const string c_keyCheckMaxSpacingPrincipalLongitudinalReinf = "CheckMaxSpacingPrincipalLongitudinalReinf";
    public const string c_keyCheckMaxSpacingSecondaryLongitudinalReinf = "CheckMaxSpacingSecondaryLongitudinalReinf";
    public const string c_keyPlateShellPlate = "PlateShellPlate";
    public const string c_keyCheckMinRatioShearReinf = "CheckMinRatioShearReinf";
    public const string c_keyCheckMaxSpacingShearLinks = "CheckMaxSpacingShearLinks";
    public const string c_keyMaxSpacingShearLinks = "MaxSpacingShearLinks";
    public const string c_keyWallShellWall = "WallShellWall";
    public const string c_keyCheckMinRatioVerticalReinf = "CheckMinRatioVerticalReinf";
    public const string c_keyCheckMaxRatioVerticalReinf = "CheckMaxRatioVerticalReinf";
    public const string c_keyCheckMaxSpacingVerticalReinf = "CheckMaxSpacingVerticalReinf";
    public const string c_keyCheckMinRatioHorizontalReinf = "CheckMinRatioHorizontalReinf";
    public const string c_keyCheckMaxSpacingHorizontalReinf = "CheckMaxSpacingHorizontalReinf";
    public const string c_keyDeepBeam = "DeepBeam";
    public const string c_keyCheckMinRatioReinf = "CheckMinRatioReinf";
    public const string c_keyCheckMaxSpacingReinf = "CheckMaxSpacingReinf";
    public const string c_keyMaxSpacingReinfDist = "MaxSpacingReinfDist";
    public const string c_keyStressLimitations = "StressLimitations";
    public const string c_keyMeasJackingForces = "MeasJackingForces";
    public const string c_keyIndirectLoad = "IndirectLoad";
    public const string c_keyPrestressing = "Prestressing";
    public const string c_keyPreTensionedStrands = "PreTensionedStrands";
    public const string c_keyCheckMinClearHorizSpacing = "CheckMinClearHorizSpacing";
    public const string c_keyAddonAggregateSizeHoriz = "AddonAggregateSizeHoriz";
    public const string c_keyMultiplicationTendonDiamHoriz = "MultiplicationTendonDiamHoriz";
    public const string c_keyMinClearHorizSpacing = "MinClearHorizSpacing";
    public const string c_keyCheckMinClearVertSpacing = "CheckMinClearVertSpacing";
    public const string c_keyAddonAggregateSizeVert = "AddonAggregateSizeVert";
    public const string c_keyMultiplicationTendonDiamVert = "MultiplicationTendonDiamVert";
    public const string c_keyPostTensionedDucts = "PostTensionedDucts";
    public const string c_keyMinClearVertSpacing = "MinClearVertSpacing";
    public const string c_keySetupNA = "SetupNA";
    public const string c_keyEC_NA = "EC_NA";
    public const string c_keyCode = "Code";
    /// <summary>
    /// "EC_1992_1_1" and "EC_1992_2" share the first eight characters and differ after the last
    /// shared underscore.
    /// </summary>
    public const string c_keyEC_1992_1_1 = "EC_1992_1_1"; 
    public const string c_keyT_21N = "T_21N"; 
    /// <summary>
    /// Keys from here on contain Greek letters such as γ, α, ε, θ, ν, ρ and ϕ. C# allows Unicode
    /// letters in identifiers, so the field names carry the same characters and must be typed or
    /// pasted exactly.
    /// </summary>
    public const string c_keyγ_C_Per = "γ_C_Per"; 
    public const string c_keyγ_SR_Per = "γ_SR_Per";
    public const string c_keyγ_SP_Per = "γ_SP_Per"; 
    public const string c_keyγ_P_fav = "γ_P_fav";
    public const string c_keyγ_P_unfav = "γ_P_unfav";
    public const string c_keyα_cc = "α_cc"; 
    public const string c_keyα_ct = "α_ct"; 
    /// <summary>
    /// Spelled with the Greek ε, so it never equals the ASCII "eps_uk" of the material group.
    /// </summary>
    public const string c_keyX_ε_uk = "X_ε_uk"; 
    public const string c_keyk = "k"; 
    public const string c_keyε_ud = "ε_ud"; 
    public const string c_keyθ_0 = "θ_0"; 
    public const string c_keyk_1 = "k_1";
    public const string c_keyk_2 = "k_2"; 
    public const string c_keyk_3 = "k_3"; 
    public const string c_keyk_4 = "k_4"; 
    public const string c_keyk_5 = "k_5"; 
    public const string c_keyk_6 = "k_6"; 
    public const string c_keyk_lin = "k_lin";
    public const string c_keyk_5_10_2_1_1 = "k_5_10_2_1_1";
    public const string c_keyk_5_10_2_1_2 = "k_5_10_2_1_2";
    public const string c_keyk_7 = "k_7"; 
    public const string c_keyk_8 = "k_8"; 
    public const string c_keyk_5_10_3_2 = "k_5_10_3_2";
    public const string c_keyr_sup_inf = "r_sup_inf"; 
    public const string c_keyr_inf_postten = "r_inf_postten";
    public const string c_keyr_inf_preten = "r_inf_preten";
    public const string c_keyr_sup_postten = "r_sup_postten";
    public const string c_keyr_sup_preten = "r_sup_preten";
    public const string c_keyC_6_2_2_1 = "C_6_2_2_1";
    public const string c_keyC_Rd_c = "C_Rd_c"; 
    public const string c_keyv_min = "v_min";
    public const string c_keyθ_min = "θ_min"; 
    public const string c_keyθ_max = "θ_max"; 
    /// <summary>
    /// The value begins with the Greek letter ν, not with the letters in the field name. "ν_1" of
    /// c_keyν_1 is its prefix.
    /// </summary>
    public const string c_keynu_1_α_cw = "ν_1_α_cw"; 
    public const string c_keyα_cw = "α_cw"; 
    public const string c_keyν_1 = "ν_1";
    public const string c_keyθ_f_min_comp = "θ_f_min_comp"; 
    public const string c_keyθ_f_min_tens = "θ_f_min_tens";
    public const string c_keyθ_f_max_comp = "θ_f_max_comp";
    public const string c_keyk_6_2_4_6 = "k_6_2_4_6";
    public const string c_keyθ_f_lim = "θ_f_lim";
    public const string c_keyk_7_2_5 = "k_7_2_5"; 
    public const string c_keyk_7_3_4_3 = "k_7_3_4_3";
    public const string c_keyk_8_2_2 = "k_8_2_2";
    /// <summary>
    /// Uses ϕ, as do "ϕ_min" and "Coeff_ϕ_m", and not the φ of c_keyPhi.
    /// </summary>
    public const string c_keyϕ_m_min = "ϕ_m_min";
    public const string c_keyA_s_min = "A_s_min"; 
    public const string c_keyA_s_max = "A_s_max"; 
    public const string c_keyρ_w_min = "ρ_w_min"; 
    public const string c_keys_l_max = "s_l_max"; 
    public const string c_keys_t_max = "s_t_max"; 
    public const string c_keys_max_slabs = "s_max_slabs";
    public const string c_keyρ_w_smin = "ρ_w_smin";
    public const string c_keyϕ_min = "ϕ_min";
    public const string c_keyA_s_min_column = "A_s_min_column";
    public const string c_keyA_s_max_column = "A_s_max_column";
    public const string c_keys_cl_max = "s_cl_max"; 
    public const string c_keysl_max_p = "sl_max_p"; 
    public const string c_keysl_max_s = "sl_max_s";
    public const string c_keyρ_min_v = "ρ_min_v"; 
    public const string c_keyρ_max_v = "ρ_max_v"; 
    public const string c_keyρ_min_h = "ρ_min_h"; 
    public const string c_keys_wl_max = "s_wl_max"; 
    public const string c_keyρ_min_db = "ρ_min_db";
    public const string c_keyα_cpl = "α_cpl"; 
    /// <summary>
    /// This value and the next contain arrow characters and a comma. They must be stored and
    /// compared character for character, like the Greek keys.
    /// </summary>
    public const string c_keyαccpl = "α↓cc,pl←"; 
    public const string c_keyαctpl = "α↓ct,pl←"; 
    public const string c_keyk_12_6_3_2 = "k_12_6_3_2";
    public const string c_keyJ3_k1 = "J3_k1";
    public const string c_keyJ3_k2 = "J3_k2";
    public const string c_keyEC_1992_2 = "EC_1992_2";
    /// <summary>
    /// "w_max_BuildingPrestressed" is a prefix of the "w_max_BuildingPrestressedDec" value on the
    /// next line.
    /// </summary>
    public const string c_keyw_max_BuildingPrestressed = "w_max_BuildingPrestressed"; 
    public const string c_keyw_max_BuildingPrestressedDec = "w_max_BuildingPrestressedDec"; 
    public const string c_keyw_max_BridgesPrestressed = "w_max_BridgesPrestressed"; 
    public const string c_keyQuasi_X0_XC1 = "Quasi_X0_XC1";
    public const string c_keyFreq_X0_XC1 = "Freq_X0_XC1"; 
    public const string c_keyFreq_XC2_XC3_XC4 = "Freq_XC2_XC3_XC4"; 
    public const string c_keyFreq_XD1_XD2_XS1_XS2_XS3 = "Freq_XD1_XD2_XS1_XS2_XS3";
    public const string c_keyQuasi_XC2_XC3_XC4 = "Quasi_XC2_XC3_XC4"; 
    public const string c_keyQuasi_XD1_XD2_XS1_XS2_XS3 = "Quasi_XD1_XD2_XS1_XS2_XS3";
    public const string c_keyz_dec = "z_dec"; 
    public const string c_keyk_dec = "k_dec"; 
    public const string c_keyCheckSettings = "CheckSettings";

    // Check
    public const string c_keyChecks = "Checks";
    /// <summary>
    /// "Checks" is the ending of "SectionChecks" (c_keySectionCheck), so an EndsWith or Contains
    /// test matches both.
    /// </summary>
    public const string c_keyCapacityNM = "CapacityNM";
    public const string c_keyShearAndTorsionVT = "ShearAndTorsionVT";
    public const string c_keyInteractionNMVT = "InteractionNMVT";
    public const string c_keyStressLimitationConReinf = "StressLimitationConReinf";
    public const string c_keyStressLimitationPrestress = "StressLimitationPrestress";
    public const string c_keyCrackWidth = "CrackWidth";
    public const string c_keyDetailingProvision = "DetailingProvision";
    //////////////////////////////////////////////////////////////////
  }
}
