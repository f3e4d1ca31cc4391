using System.Xml.Serialization;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// How a member's rotation is turned into the analysis program's orientation.
    /// </summary>
    public enum TortetraRotation
    {
        Clockwise,
        LcsRotation,
        YZMinus
    }

    /// <summary>
    /// What a builder does with an object: create it, update the existing one, or leave it. The
    /// builders use two vocabularies for the same three states.
    /// </summary>
    public enum EntityState
    {
        Create,
        Update,
        NotChanged,
        New = Create,
        NewEntity = Create,
        ModifiedEntity = Update,
        NotModified = NotChanged
    }

    /// <summary>
    /// Where a mapping comes from: chosen by the user, a general (shipped) mapping file, the
    /// user's own mapping file, or the CAD host's data.
    /// </summary>
    public enum MappingSource
    {
        User,
        General,
        UserUniversal,
        Tekla,
        [XmlIgnore] UserDefined = User,
        [XmlIgnore] UserMapping = User,
        [XmlIgnore] Universal = General
    }

    /// <summary>
    /// Which mapping table a mapping window shows.
    /// </summary>
    public enum MapEntity
    {
        CrossSectionMap,
        ParameterMapping
    }

    /// <summary>
    /// Yes/No setting value, as listed in the report's configuration.
    /// </summary>
    public enum YesNo
    {
        No,
        Yes
    }
}
