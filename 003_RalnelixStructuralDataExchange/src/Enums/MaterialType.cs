using System.Xml.Serialization;

namespace Ralnelix.Structural.DataExchange.Enums
{
    /// <summary>
    /// GetMaterialType relies on this order of names; Unknown is not the default value.
    /// </summary>
    public enum MaterialType
    {
        Steel,
        Concrete,
        Timber,
        Unknown,
        General,
        ReinforcementSteel,
        Aluminium,
        /// <summary>
        /// A catalogue material of none of the kinds above (the CAD link's name).
        /// </summary>
        Other,

        // The CAD link's names (aliases; XmlIgnore keeps the stored name).
        [XmlIgnore] Rebar = ReinforcementSteel,
        [XmlIgnore] Reinforcement = ReinforcementSteel
    }
}
