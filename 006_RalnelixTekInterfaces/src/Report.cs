/*
 * Holds one exchange's summary report as plain classes. Report gathers a BasicInfo of name/value
 * settings, a MappingInfo per mapping table with its pairs, a Summary of per-entity counts and the
 * log lines. Every list starts empty rather than null, so the code that fills the report can add
 * to it straight away.
 */
using System.Collections.Generic;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// The summary report of one exchange: settings, mappings used, counts per entity and the log.
    /// The *Header texts are the column and section titles.
    /// </summary>
    public class Report
    {
        public string Name { get; set; }
        public BasicInfo BasicInfo { get; set; } = new BasicInfo();
        public List<MappingInfo> MappingInfos { get; set; } = new List<MappingInfo>();
        public Summary Summary { get; set; } = new Summary();
        public List<Log> Logs { get; set; } = new List<Log>();
        public string ConfigurationHeader { get; set; }
        public string EntityNameHeader { get; set; }
        public string ExportedHeader { get; set; }
        public string FailedHeader { get; set; }
        public string IgnoredHeader { get; set; }
        public string SummaryHeader { get; set; }
    }

    public class BasicInfo
    {
        public List<Configuration> Configurations { get; set; } = new List<Configuration>();
    }

    public class Configuration
    {
        public Configuration(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class MappingInfo
    {
        /// <summary>
        /// Header titles one mapping table, and Source and Target name the two sides whose name
        /// pairs are listed in Mappings.
        /// </summary>
        public string Header { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public List<Mapping> Mappings { get; set; } = new List<Mapping>();
    }

    public class Mapping
    {
        public string Source { get; set; }
        public string Target { get; set; }
    }

    public class Summary
    {
        public List<SummaryItem> Items { get; set; } = new List<SummaryItem>();
    }

    public class SummaryItem
    {
        public string Name { get; set; }
        /// <summary>
        /// These are counts of this entity's objects that were done, failed or ignored.
        /// </summary>
        public int Success { get; set; }
        public int Failure { get; set; }
        public int Ignored { get; set; }
    }

    /// <summary>
    /// A log line; Criticality 1 = status, 2 = warning, 3 = error.
    /// </summary>
    public class Log
    {
        public string Message { get; set; }
        /// <summary>
        /// Only 1, 2 and 3 are given a meaning, as listed above.
        /// </summary>
        public int Criticality { get; set; }
    }
}
