using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.Enums;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// The user's exchange settings, stored with XmlSerializer in the user's Settings.xml.
    /// </summary>
    public class ExchangeSettings
    {
        public NationalCode NationalCode { get; set; } = NationalCode.EC_EN;
        public ExchangeMode ExchangeMode { get; set; }
        public ExportMode ExportMode { get; set; }
        public bool CreateNewTortetraProject { get; set; }
        public string AnalysisModelName { get; set; }
        public TortetraVersion TortetraVersion { get; set; }
        public List<TortetraVersion> TortetraVersionList { get; set; } = new List<TortetraVersion>();
        public TortetraRotation TortetraRotation { get; set; }
        public bool DeleteMembers { get; set; }
        public bool IgnoreUnchangedMembers { get; set; }
        public bool Ignore1DMembers { get; set; }
        public bool IgnoreWalls { get; set; }
        public bool IgnoreSlabs { get; set; }
        public bool IgnoreOpenings { get; set; }
        public bool IgnoreSupports { get; set; }
        public bool IgnoreRigidArms { get; set; }
        public bool IgnoreMemberRelease { get; set; }
        public bool IgnoreEndReactions { get; set; }
        public bool IgnoreReinforcements { get; set; }
        public bool ExportAsUnknown { get; set; }
        public string EndReactionType { get; set; }
        public string SelectedResults { get; set; }
        public bool IsUnitTestFlow { get; set; }
    }

    /// <summary>
    /// Settings kept beside the CAD model (its Settings.xml): the analysis project of the last
    /// exchange.
    /// </summary>
    public class ProjectSettings
    {
        public string TortetraFilePath { get; set; }
    }

    /// <summary>
    /// An installed version of the analysis program: its version text (first line of alrilix.ver,
    /// e.g. "21.1.0.64") and its folder.
    /// </summary>
    public class TortetraVersion
    {
        public string Version { get; set; }
        public string BasePath { get; set; }
    }
}
