/*
 * Caches the analysis parts of one named analysis model in a dictionary keyed by part ID. The
 * dictionary is filled at construction, so callers can look a part up by ID without enumerating
 * the model again.
 */
using System.Collections.Generic;
using Ralnelix.Tek.Core.Services;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekAnalysisPartCollection
    {
        private Dictionary<int, AnalysisPart> _idsDictionary;
        private readonly string _analysisModelName;
        public TekAnalysisPartCollection(IStatusReporterService statusReporter, string analysisModelName)
        {
            StatusReporter = statusReporter;
            _analysisModelName = analysisModelName;
            Init();
        }

        public AnalysisPart Get(int partId)
        {
            var key = partId;
            // Returns null for an ID that has no cached part.
            return IdsDictionary != null && IdsDictionary.ContainsKey(key) ? IdsDictionary[key] : null;
        }

        private IStatusReporterService StatusReporter { get; }

        private Dictionary<int, AnalysisPart> IdsDictionary
        {
            get
            {
                // Rebuilds the cache from the analysis model whenever the field is null.
                if (_idsDictionary == null)
                    Init();
                return _idsDictionary;
            }
        }

        private void Init()
        {
            _idsDictionary= new Dictionary<int, AnalysisPart>();
            foreach (var analysisPart in TeklaAnalysis.Instance.EnumerateAnalysisParts(_analysisModelName))
            {
                // Null entries are skipped, and when two parts share an ID the first one
                // enumerated is kept.
                if(analysisPart == null) continue;

                var key = analysisPart.PartID.ID;
                if (!_idsDictionary.ContainsKey(key))
                    _idsDictionary.Add(key, analysisPart);
            }
        }
    }
    
}
