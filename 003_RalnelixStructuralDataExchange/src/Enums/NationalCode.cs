/*
 * Design codes a project can target, each carrying a Description with display text. The XmlIgnore
 * aliases reuse the values of EC_EN and NEN, so a name such as Eurocodes parses to the same code.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ralnelix.Structural.DataExchange.Enums
{
    public enum NationalCode
    {
        [Description("BS")]
        BS,
        [Description("EC - EN")]
        EC_EN,
        [Description("EC - ENV")]
        EC_ENV,
        [Description("IBC")]
        IBC,
        [Description("IBC Metric")]
        IBC_Metric,
        [Description("NEN")]
        NEN,

        // The CAD link's names (aliases; XmlIgnore keeps the stored name).
        [XmlIgnore] Eurocodes = EC_EN,
        [XmlIgnore] Dutch_code = NEN
    }
}
