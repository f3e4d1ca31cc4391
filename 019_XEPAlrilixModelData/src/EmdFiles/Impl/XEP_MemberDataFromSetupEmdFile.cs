/*
 * Reads member defaults from the MemberData document and writes longitudinal reinforcement items
 * back into it. Every reader starts at the root's Concrete element, which may use either name in
 * m_keyConcreteName. From there it walks fixed child paths such as Defaults/Reinforcement/<member
 * type>/Longitudinal or Solver/Shear, and reads each leaf's NoNameAttribut as an int, double, bool
 * or string. GetLongitudinal and SetLongitudinal both go through GetLongitudinalElem, so items are
 * written back under the same element they are read from. Stirrup lookups go through
 * GetStirrupsElem, which rejects the BeamSlab member type before looking anything up.
 */
using System;
using System.Linq;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
	/// <summary>
	/// The base is given "MemberData". This class adds typed readers over that document and one
	/// writer for longitudinal items.
	/// </summary>
	internal class XEP_MemberDataFromSetupEmdFile : XEP_BaseEmdFile, IXEP_MemberDataFromSetupEmdFile
	{
        /// <summary>
        /// Both root names go to GetElement in one call, so each reader finds the Concrete element
        /// whether the document names it Concrete or ConcreteSIA.
        /// </summary>
        private readonly string[] m_keyConcreteName = { "Concrete", "ConcreteSIA" };

        public XEP_MemberDataFromSetupEmdFile()
            : base("MemberData")
        {
        }

        /// <summary>
        /// Type of the member:
        /// 0 - Beam/Slab
        /// 1 - Column
        /// 2 - Piled foundation
        /// 3 - Something not specified in the setup
        /// </summary>
        /// <returns>value of attribut NoNameAttribut from element MemberType</returns>
        public int GetMemberType()
        {
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var memberTypeElem = GetElement(concreteElem, "MemberType");

            // The raw integer is returned without a range check, so a value outside the listed
            // codes passes through to the caller.
            int typeVal = memberTypeElem.GetAttribute("NoNameAttribut").GetIntValue();
            return typeVal;
        }

        public IXEP_LongitudinalIO GetLongitudinal(string memberTypeName)
        {
            var LongitudinalIO = XEP_EmdFactory.CreateLongitudinalIO();
            LongitudinalIO.RefMaterial = GetLongitudinalMaterialRef(memberTypeName);

            var longiItems = GetLongitudinalElem(memberTypeName).Elements;
            foreach (var longItem in longiItems)
            {
                IXEP_LongitudinalItemIO item = XEP_EmdFactory.CreateLongitudinalItemIO();
                item.Name = longItem.Name;
                // A missing Diameter gives 0. A missing Cover gives 0.03 and a missing TypeOfCover
                // gives 0, through the helpers below.
                item.Diameter = GetElementNull(longItem, "Diameter")?.GetAttribute("NoNameAttribut").GetDoubleValue() ?? 0;
                item.Cover = GetCoverValue(longItem);
                item.TypeOfCover = GetTypeOfCoverValue(longItem);

                LongitudinalIO.LongItems.Add(item);
            }
            return LongitudinalIO;
        }

        /// <summary>
        /// Writes each item of longitudinalIO under the member type's Longitudinal element. Nothing
        /// is written when that element is absent, because the method does not create the path.
        /// </summary>
        public void SetLongitudinal(IXEP_LongitudinalIO longitudinalIO, string memberTypeName)
        {
            var longElem = GetLongitudinalElem(memberTypeName);

            if (longElem == null)
                return;

            foreach (var item in longitudinalIO.LongItems)
            {
                // Elements that already carry the item's name are removed first, so the saved
                // element takes their place instead of being added beside them.
                RemoveElements(longElem, item.Name);
                IXEP_EmdLongitudinalItemData emdItem = XEP_EmdFactory.CreateEmdLongitudinalItemData();
                // The element is built from the IO item by the item-data object, and SaveElement
                // files it under the name that element reports.
                IXEP_EmdElement itmElem = emdItem.CreateEmdElement(item);
                SaveElement(longElem, itmElem, itmElem.Name);
            }
        }

        /// <summary>
        /// Reads the Angle of the Beam member's stirrups. When Angle is absent the result is 0.00
        /// rather than an error.
        /// </summary>
        public double GetBeamStirrupsAlpha()
        {
            var stirrElem = GetStirrupsElem("Beam");
            var alphaElem = GetElementNull(stirrElem, "Angle");
            if (alphaElem == null)
                return 0.00;

            var value = alphaElem.GetAttribute("NoNameAttribut").GetDoubleValue();
            return value;
        }

        /// <summary>
        /// Unlike GetBeamStirrupsAlpha, this requires Diameter, NumberOfCuts and Angle to be
        /// present. Enumerable.First throws InvalidOperationException when no child has the
        /// requested name, and BeamSlab is rejected inside GetStirrupsElem.
        /// </summary>
        public IXEP_StirrupsIO GetStirrups(string memberTypeName)
        {
            var stirrup = XEP_EmdFactory.CreateStirrupsIO();
            var stirrTypes = GetStirrupsElem(memberTypeName).Elements;
            stirrup.RefMaterial = GetStirrupsMaterialRef(memberTypeName);
            stirrup.Diameter = stirrTypes.First(el => el.Name == "Diameter").GetAttribute("NoNameAttribut").GetDoubleValue();
            stirrup.NumOfCuts = stirrTypes.First(el => el.Name == "NumberOfCuts").GetAttribute("NoNameAttribut").GetIntValue();
            stirrup.Angle = stirrTypes.First(el => el.Name == "Angle").GetAttribute("NoNameAttribut").GetDoubleValue();
            return stirrup;
        }

        /// <summary>
        /// Gets the stirrups material reference
        /// </summary>
        /// <param name="memberTypeName">Name of the member type: <see cref="MemberTypes"/></param>
        /// <returns>heKey to the material ; null if there is no material reference</returns>
        public string GetStirrupsMaterialRef(string memberTypeName)
        {
            // BeamSlab is rejected here and again in GetStirrupsElem, which is called next.
            if (memberTypeName == "BeamSlab")
                XEP_Exceptions.Throw<ArgumentException>("There is no stirrups material element in MemberDataFromSetup.emd for BeamSlab!");

            var stirrElem = GetStirrupsElem(memberTypeName);
            var refElem = GetElementNull(stirrElem, "@Material");
            if (refElem == null)
                return null;

            // The attribute's string Value is returned as it is, with no numeric parse.
            var val = refElem.GetAttribute("NoNameAttribut").Value;
            return val;
        }

        public string GetLongitudinalMaterialRef(string memberTypeName)
        {
            var longElem = GetLongitudinalElem(memberTypeName);
            var supportElem = GetElementNull(longElem, "@Material");
            if (supportElem == null)
                return null;

            var val = supportElem.GetAttribute("NoNameAttribut").Value;
            return val;
        }

        /// <summary>
        /// Reads five integer corrosion classes, by default from MinCover/Lower/CorrosionAttack.
        /// Example: if MinCover has DifferentSurfaces set to false and its own CorrosionAttack
        /// child, Carbonation and the other classes come from that child. If DifferentSurfaces is
        /// true or absent, the Lower element is kept.
        /// </summary>
        public IXEP_CorrosionAttack GetCorrosionAttack()
        {
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var defaultsElem = GetElementNull(concreteElem, "Defaults");
            var mincoverElem = GetElementNull(defaultsElem, "MinCover");
            var minlowerElem = GetElementNull(mincoverElem, "Lower");
            var corrattElem = GetElementNull(minlowerElem, "CorrosionAttack");
            var diffSurfaceElem = GetElementNull(mincoverElem, "DifferentSurfaces");
            //some versions demand this to be in Lower element, but in other versions it is on MinCover element itself, follow it...
            if (diffSurfaceElem != null)
            {
                var diffSurface = diffSurfaceElem.GetAttribute("NoNameAttribut").GetBoolValue();
                if(!diffSurface)
                {
                    var corrAttVal = GetElementNull(mincoverElem, "CorrosionAttack");
                    if (corrAttVal != null)
                    {
                        corrattElem = corrAttVal;
                    }
                }
            }

            var carbonElem = GetElementNull(corrattElem, "Carbonation");
            var chloridesElem = GetElementNull(corrattElem, "Chlorides");
            var chloridesSeaElem = GetElementNull(corrattElem, "ChloridesSea");
            var freezeThawElem = GetElementNull(corrattElem, "FreezeThaw");
            var chemicalElem = GetElementNull(corrattElem, "Chemical");

            // All five classes are read from the one CorrosionAttack element chosen above. No
            // range check is applied to them here.
            var emdData = new XEP_CorrosionAttack()
            {
                Carbonation = carbonElem.GetAttribute("NoNameAttribut").GetIntValue(),
                Chlorides = chloridesElem.GetAttribute("NoNameAttribut").GetIntValue(),
                ChloridesFromSea = chloridesSeaElem.GetAttribute("NoNameAttribut").GetIntValue(),
                FreezeThaw = freezeThawElem.GetAttribute("NoNameAttribut").GetIntValue(),
                Chemical = chemicalElem.GetAttribute("NoNameAttribut").GetIntValue(),
            };

            return emdData;
        }

        /// <summary>
        /// Reads Solver/General/Creep. The element names Typeφ and φ contain the Greek letter, so
        /// the document must use exactly those names.
        /// </summary>
        public IXEP_CreepSetupData GetCreepSetupData()
        {
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var solverElem = GetElementNull(concreteElem, "Solver");
            var generalElem = GetElementNull(solverElem, "General");
            var creepElem = GetElementNull(generalElem, "Creep");

            var typeElem = GetElementNull(creepElem, "Typeφ");
            var phiElem = GetElementNull(creepElem, "φ");
            var rhElem = GetElementNull(creepElem, "RH");

            var emdData = new XEP_CreepSetupData()
            {
                TypePhi = typeElem.GetAttribute("NoNameAttribut").GetIntValue(),
                Phi = phiElem.GetAttribute("NoNameAttribut").GetDoubleValue(),
                RH = rhElem.GetAttribute("NoNameAttribut").GetDoubleValue(),
            };

            return emdData;
        }

        /// <summary>
        /// Reads DesignWorkingLife as an integer from the same Defaults/MinCover element that
        /// GetCorrosionAttack uses.
        /// </summary>
        public int GetDesignWorkingLife()
        {
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var defaultsElem = GetElementNull(concreteElem, "Defaults");
            var mincoverElem = GetElementNull(defaultsElem, "MinCover");
            var designWLElem = GetElementNull(mincoverElem, "DesignWorkingLife");

            return designWLElem.GetAttribute("NoNameAttribut").GetIntValue();
        }

        /// <summary>
        /// Gathers six solver settings from separate branches of Solver: θ from Shear, the strut
        /// angle from Shear/ShearBetweenWebAndFlanges, Method from IntDiagram, the strength type
        /// from CrackingForces, and both deflection limits from Deflections.
        /// </summary>
        public IXEP_MemberDataFromSetupData GetMemberDataFromSetupData()
        {
            // This accepts either root name, like the other readers.
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var solverElem = GetElementNull(concreteElem, "Solver");
            var shearElem = GetElementNull(solverElem, "Shear");

            var thetaElem = GetElementNull(shearElem, "θ");
            var theta = thetaElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            var webAndFlangesElem = GetElementNull(shearElem, "ShearBetweenWebAndFlanges");
            var alphaElem = GetElementNull(webAndFlangesElem, "AngleOfCompressionStrut");
            var alpha = alphaElem.GetAttribute("NoNameAttribut").GetDoubleValue();

            var intDiagramElem = GetElementNull(solverElem, "IntDiagram");
            var methodElem = GetElementNull(intDiagramElem, "Method");
            var method = methodElem.GetAttribute("NoNameAttribut").GetIntValue();

            var crackingForcesElem = GetElementNull(solverElem, "CrackingForces");
            var typeStrengthElem = GetElementNull(crackingForcesElem, "TypeStrengthForCrackingForces");
            var typeStrength = typeStrengthElem.GetAttribute("NoNameAttribut").GetIntValue();

            var deflectionsElem = GetElementNull(solverElem, "Deflections");
            var maxTotalDef1DElem = GetElementNull(deflectionsElem, "MaxTotalDeflection1D");
            // Both deflection limits are parsed as integers, unlike θ and the strut angle, which
            // are doubles.
            var maxTotalDef1D = maxTotalDef1DElem.GetAttribute("NoNameAttribut").GetIntValue();

            var maxAddDef1DElem = GetElementNull(deflectionsElem, "MaxAdditionalDeflection1D");
            var maxAddDef1D = maxAddDef1DElem.GetAttribute("NoNameAttribut").GetIntValue();

            return new XEP_MemberDataFromSetupData
            {
                 Theta = theta,
                 AngleOfCompressionStrut = alpha,
                 Method = method,
                 TypeStrengthForCrackingForces = typeStrength,
                 MaxTotalDeflection1D = maxTotalDef1D,
                 MaxAdditionalDeflection1D = maxAddDef1D
            };
        }

        /// <summary>
        /// Any exception while finding Cover or parsing its value falls back to 0.03, not only a
        /// missing element.
        /// </summary>
        private double GetCoverValue(IXEP_EmdElement longiItemElem)
        {
            double coverVal;
            try
            {
                var coverElem = GetElement(longiItemElem, "Cover");
                coverVal = coverElem.GetAttribute("NoNameAttribut").GetDoubleValue();
            }
            catch (Exception)
            {
                coverVal = 0.03;
            }
            return coverVal;
        }

        /// <summary>
        /// Reads the TypeOfCover element that the item writer puts beside Cover. Any failure,
        /// including a non-integer value, gives 0.
        /// </summary>
        private int GetTypeOfCoverValue(IXEP_EmdElement longiItemElem)
        {
            int typeOfCovVal;
            try
            {
                var coverTypeElem = GetElement(longiItemElem, "TypeOfCover");
                typeOfCovVal = coverTypeElem.GetAttribute("NoNameAttribut").GetIntValue();
            }
            catch (Exception)
            {                
                typeOfCovVal = 0;
            }
            return typeOfCovVal;
        }

        /// <summary>
        /// Resolves Defaults/Reinforcement/&lt;memberTypeName&gt;/Stirrups after rejecting
        /// BeamSlab. Concrete, Defaults and Reinforcement use GetElement here, while the member
        /// type and Stirrups use GetElementNull.
        /// </summary>
        private IXEP_EmdElement GetStirrupsElem(string memberTypeName) 
        {
            if (memberTypeName == "BeamSlab")
                XEP_Exceptions.Throw<ArgumentException>("There is no stirrups element in MemberDataFromSetup.emd for BeamSlab!");

            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var defaultsElem = GetElement(concreteElem, "Defaults");
            var reinforceElem = GetElement(defaultsElem, "Reinforcement");
            var memberTypeElem = GetElementNull(reinforceElem, memberTypeName);
            var stirrupElem = GetElementNull(memberTypeElem, "Stirrups");
            return stirrupElem;
        }
        /// <summary>
        /// Resolves Defaults/Reinforcement/&lt;memberTypeName&gt;, using GetElementNull from
        /// Defaults down. The member type name is used directly as an element name, so it must
        /// match the document exactly.
        /// </summary>
        private IXEP_EmdElement GetMemberElem(string memberTypeName)
        {
            var concreteElem = GetElement(DocumentRoot, m_keyConcreteName);
            var defaultsElem = GetElementNull(concreteElem, "Defaults");
            var reinforceElem = GetElementNull(defaultsElem, "Reinforcement");
            var memberTypeElem = GetElementNull(reinforceElem, memberTypeName);
            return memberTypeElem;
        }

        /// <summary>
        /// GetLongitudinal, SetLongitudinal and GetLongitudinalMaterialRef all resolve the
        /// Longitudinal element here, so they agree on where items live.
        /// </summary>
        private IXEP_EmdElement GetLongitudinalElem(string memberTypeName)
        {
            var memberTypeElem = GetMemberElem(memberTypeName);
            var longitudElem = GetElementNull(memberTypeElem, "Longitudinal");
            return longitudElem;
        }
    }
}
