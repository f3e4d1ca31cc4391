using System.Xml.Serialization;

namespace Ralnelix.Structural.DataExchange.Enums
{
    /// <summary>
    /// Type of action 
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Direction of transfer: towards the analysis model or towards the building model.
        /// </summary>
        ToFem,
        ToBim,
        /// <summary>
        /// An export that updates the analysis project of an earlier exchange.
        /// </summary>
        Update,

        // The CAD link's names for the two directions (aliases; XmlIgnore keeps the stored name).
        [XmlIgnore] Export = ToFem,
        [XmlIgnore] ToTortetra = ToFem,
        [XmlIgnore] ExToSc = ToFem,
        [XmlIgnore] ExportToTORTETRA = ToFem,
        [XmlIgnore] ImportFromTekla = ToFem,
        [XmlIgnore] TortetraToTekla = ToFem,
        [XmlIgnore] Import = ToBim,
        [XmlIgnore] ToTekla = ToBim,
        [XmlIgnore] ScToEx = ToBim,
        [XmlIgnore] ExportToTekla = ToBim,
        [XmlIgnore] TeklaToTortetraEdit = ToBim
    }
}
