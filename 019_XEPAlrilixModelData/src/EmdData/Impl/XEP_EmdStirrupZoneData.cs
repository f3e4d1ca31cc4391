/*
 * Holds one shear zone. It is filled either from a zone input or from a StirrupZone element, and
 * written back as that element. With a zone input, the extent and ID come from the caller while
 * material and mandrel come from the input. All members are virtual, so a derived zone type can
 * extend each step.
 */
using System;
using System.Globalization;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// A shear zone: its ID, its extent and its stirrup material and mandrel coefficient, written
    /// as a "StirrupZone" element.
    /// </summary>
    internal class XEP_EmdStirrupZoneData
    {
        public int ZoneID { get; set; }
        public double ZoneBeg { get; set; }
        public double ZoneEnd { get; set; }
        public string Material { get; set; }
        public double Coeff { get; set; }

        public virtual void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>("zoneInput is null", zoneInput);
        }

        public virtual void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID)
        {
            // The input is checked before any property is assigned. ZoneID, ZoneBeg and ZoneEnd
            // come from the arguments, not from zoneInput.
            XEP_Exceptions.CheckNull<ArgumentNullException>("zoneInput is null", zoneInput);
            ZoneID = zoneID;
            ZoneBeg = zoneBeg;
            ZoneEnd = zoneEnd;
            // RefMaterial is stored as the zone's Material, and Mandrel becomes Coeff.
            Material = zoneInput.RefMaterial;
            Coeff = zoneInput.Mandrel;
        }

        public virtual IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = XEP_EmdNames.c_keyStirrupZone;
            // The ID is written as invariant-culture text and read back with GetIntValue. Material
            // goes out as the string it holds, and the three doubles use the double overload.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupZoneID, ZoneID.ToString(CultureInfo.InvariantCulture)));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupZoneMaterial, Material));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupZoneZoneBeg, ZoneBeg));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupZoneZoneEnd, ZoneEnd));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupZoneCoef, Coeff));
            return elem;
        }

        public virtual void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            ZoneID = elem.GetAttribute(XEP_EmdNames.c_keyStirrupZoneID).GetIntValue();
            // Material is taken as the raw attribute string without conversion, while the other
            // four values are parsed to their types.
            Material = elem.GetAttribute(XEP_EmdNames.c_keyStirrupZoneMaterial).Value;
            ZoneBeg = elem.GetAttribute(XEP_EmdNames.c_keyStirrupZoneZoneBeg).GetDoubleValue();
            ZoneEnd = elem.GetAttribute(XEP_EmdNames.c_keyStirrupZoneZoneEnd).GetDoubleValue();
            Coeff = elem.GetAttribute(XEP_EmdNames.c_keyStirrupZoneCoef).GetDoubleValue();
        }

        protected virtual void Clear()
        {
            // Resets every value to zero. Material becomes an empty string rather than null, so
            // code reading it after Clear still gets a string.
            ZoneID = 0;
            ZoneBeg = 0;
            ZoneEnd = 0;
            Material = string.Empty;
            Coeff = 0;
        }
    }
}
