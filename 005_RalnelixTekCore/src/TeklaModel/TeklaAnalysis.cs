/*
 * Connects to the Tekla Structures analysis application, finds an analysis model by name and walks
 * its object enumerators, keeping every object seen in a dictionary keyed by its runtime type
 * name. The public Enumerate methods are thin wrappers over one lazy cache-or-walk method. On a
 * cache miss it calls the private walker, which resolves the model (setting TeklaAnalysisModel),
 * selects it and reads each named enumerator. Every model lookup goes through
 * GetAllAnalysisModels, which creates a new Analysis connection each time, so Analysis reflects
 * the latest attempt. The cache persists across calls on the shared instance until Clear is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Linq;
using System.Linq;
using System.Reflection;
using Ralnelix.Tek.Utilities;
using Tekla.Structures;
using Tekla.Structures.Analysis;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;


namespace Ralnelix.Tek.Core.TeklaModel
{
    public class TeklaAnalysis
    {
        /// <summary>
        /// Shared instance created on the first access of Instance; its cache and resolved model
        /// are shared by all callers.
        /// </summary>
        private static TeklaAnalysis _instance;

        public static TeklaAnalysis Instance => _instance ?? (_instance = new TeklaAnalysis());

        public Analysis Analysis { get; private set; }

        /// <summary>
        /// Cache of walked objects keyed by runtime type name, e.g. "AnalysisNode"; an object is
        /// added to its list only if Contains does not already find it there.
        /// </summary>
        public Dictionary<string, List<AnalysisObject>> AnalysisObjects { get; set; } = new Dictionary<string, List<AnalysisObject>>();

        /// <summary>
        /// Set by each count or walk to the model matched by name, or to null when none matched.
        /// </summary>
        public AnalysisModel TeklaAnalysisModel { get; set; }

        public void EnumerateAll(string analysisModelName)
        {
            var analysisNodes = EnumerateObjects<AnalysisObject>(analysisModelName, new List<string>
            {
                "AnalysisParts",
                "AnalysisNodes",
                "AnalysisNodeLinks"
            });

            foreach (var analysisPart in analysisNodes)
            {
            }
        }

        public long GetObjectsCount(string analysisModelName, string enumeratorName)
        {
            return GetObjectsCount(analysisModelName,new List<string> {enumeratorName});
        }
        
        /// <summary>
        /// Sums GetSize over the named enumerators of the resolved model, e.g. 12 parts and 8 nodes
        /// give 20. Returns 0 when no model matches or no connection could be made, and neither
        /// uses nor fills the cache.
        /// </summary>
        public long GetObjectsCount(string analysisModelName, IEnumerable<string> enumerators)
        {
            TeklaAnalysisModel = GetFirstAnalysisModel(analysisModelName);
            if (TeklaAnalysisModel == null) return 0;
            // The model is selected before its enumerators are read, the same order the walker
            // uses.
            TeklaAnalysisModel.Select();
            return enumerators.Sum(x =>
            {
                var analysisObjectEnumerator = TeklaAnalysisModel.GetPropertyValueOfType<AnalysisObjectEnumerator>(x);
                return analysisObjectEnumerator.GetSize();
            });
        }

        public IEnumerable<AnalysisNode> EnumerateAnalysisNodes(string analysisModelName)
        {
            return EnumerateObjects<AnalysisNode>(analysisModelName, "AnalysisNodes");
        }

        public IEnumerable<AnalysisPart> EnumerateAnalysisParts(string analysisModelName)
        {
            return EnumerateObjects<AnalysisPart>(analysisModelName, "AnalysisParts");
        }

        public IEnumerable<AnalysisNodeLink> EnumerateAnalysisNodeLinks(string analysisModelName)
        {
            return EnumerateObjects<AnalysisNodeLink>(analysisModelName, "AnalysisNodeLinks");
        }

        public IEnumerable<AnalysisLoadCombination> EnumerateAnalysisLoadCombinations(string analysisModelName)
        {
            return EnumerateObjects<AnalysisLoadCombination>(analysisModelName, "AnalysisLoadCombinations");
        }

        public IEnumerable<T> EnumerateObjects<T>(string analysisModelName, string enumerator) where T : AnalysisObject
        {
            return EnumerateObjects<T>(analysisModelName, new List<string> {enumerator});
        }

        /// <summary>
        /// Lazy: nothing connects or enumerates until the result is iterated. If a list for T
        /// already exists, it is replayed as-is. Otherwise the live model is walked and the cache
        /// is filled along the way; a walk that the caller stops early drops its partial list.
        /// </summary>
        public IEnumerable<T> EnumerateObjects<T>(string analysisModelName, IEnumerable<string> enumerators)
            where T : AnalysisObject
        {
            // The lookup key is the requested type name, while the walker stores items under each
            // item's runtime type name, so a cache hit needs those two names to match.
            if (AnalysisObjects.ContainsKey(typeof(T).Name))
            {
                foreach (var c in AnalysisObjects[typeof(T).Name])
                {
                    yield return c as T;
                }
            }
            else
            {
                // Stays false if the caller stops early or the walk throws, so the finally block
                // can drop the incomplete list.
                var completed = false;
                try
                {
                    foreach (var o in EnumerateObjectsInternal<T>(analysisModelName, enumerators))
                    {
                        yield return o;
                    }
                    completed = true;
                }
                finally
                {
                    if (!completed)
                    {
                        AnalysisObjects.Remove(typeof(T).Name);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the cache so that the next enumeration of any type walks the live model again.
        /// </summary>
        public void Clear()
        {
            AnalysisObjects.Clear();
        }

        /// <summary>
        /// Gets all analysis models.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AnalysisModel> GetAllAnalysisModels()
        {
            var lstAn = new List<AnalysisModel>();
            // Returns an empty list, not null, when no connection can be made.
            if (CreateModel())
            {
                // Uses an empty filter string with the model object type; each Current is cast
                // with as, so an item that is not an AnalysisModel adds null to the list.
                var enumHelper = Analysis.GetAnalysisObjectSelector()
                    .GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.ANALYSIS_MODEL_OBJECT, "");
                while (enumHelper.MoveNext())
                {
                    var modelItem = enumHelper.Current;
                    lstAn.Add(modelItem as AnalysisModel);
                }
            }

            return lstAn;
        }

        public bool InsertAnalysisModel(string analysisModelName)
        {
            if (CreateModel())
            {
                var analysis = new AnalysisModel
                {
                    AnalysisModelName = analysisModelName
                };
                // The name match here is exact and case-sensitive, and null entries count as
                // non-matching. An existing model with the same name is left untouched but the
                // method still returns true, so true means connected rather than inserted.
                if (!GetAllAnalysisModels().Any(x => x?.AnalysisModelName.Equals(analysis.AnalysisModelName) ?? false))
                {
                    // Insert new analysis model with default settings
                    analysis.Insert();
                    // These settings are changed after Insert and are applied by the following
                    // Modify.
                    analysis.UseTrueCurvedMembers = true;
                    analysis.MemberAxislocation = AnalysisModel.AxisLocationEnum.CENTROIDAL;
                    analysis.Modify();
                }

                return true;
            }

            return false;
        }

        private AnalysisModel GetFirstAnalysisModel(string analysisModelName)
        {
            try
            {
                // A null or empty name matches the first model returned; otherwise names are
                // compared ignoring case, and null is returned when nothing matches.
                var model = GetAllAnalysisModels().FirstOrDefault(x =>
                    string.IsNullOrEmpty(analysisModelName) ||
                    x.AnalysisModelName.Equals(analysisModelName, StringComparison.OrdinalIgnoreCase));

                return model;
            }
            catch (Exception e)
            {
                // Any failure while listing models, including the connection step, is rethrown
                // wrapped with the resource message and the original exception as its inner
                // exception.
                throw new TeklaStructuresInteropException(Ralnelix.Tek.Resources.Resources.Tekla_Interop_AnalysisModel_Exception_Message, e);
            }
        }

        private bool CreateModel()
        {
            Analysis = new Analysis();
            var connected = false;
            // Checks the connection status up to 11 times (i from 0 to 10) with no delay, stopping
            // at the first success; Analysis is replaced on every call.
            for (var i = 0; i <= 10; i++)
            {
                connected = Analysis.GetConnectionStatus();
                if (connected) break;
            }

            return connected;
        }

        private IEnumerable<T> EnumerateObjectsInternal<T>(string analysisModelName, IEnumerable<string> enumerators)
            where T : AnalysisObject
        {
            // Runs only when iteration starts, because this is an iterator; an unmatched model
            // name yields nothing.
            TeklaAnalysisModel = GetFirstAnalysisModel(analysisModelName);
            if (TeklaAnalysisModel != null)
            {
                TeklaAnalysisModel.Select();

                foreach (var enumerator in enumerators)
                {
                    var analysisObjectEnumerator = TeklaAnalysisModel.GetPropertyValueOfType<AnalysisObjectEnumerator>(enumerator);
                    if (analysisObjectEnumerator != null)
                    {
                    analysisObjectEnumerator.Reset();
                    // Reads the enumerator's non-public ID list by reflection, taking any instance
                    // field whose name contains analysisObjectIDs; if no such field is found, an
                    // empty list is used.
                    var analysisObjectIDsField = analysisObjectEnumerator.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .FirstOrDefault(x => x.Name.Contains("analysisObjectIDs"));
                    var analysisObjectIDs = analysisObjectIDsField != null
                        ? analysisObjectIDsField.GetValue(analysisObjectEnumerator) as List<Identifier>
                        : new List<Identifier>();
                    while (analysisObjectEnumerator.MoveNext())
                    {
                        AnalysisObject item = null;
                        try
                        {
                            item = analysisObjectEnumerator.Current;
                            var itemType = item.GetType().Name;
                            // When the enumerator reports CurrentItem 0, the existing list for
                            // that type is discarded, so a fresh walk replaces stale entries
                            // instead of appending to them. Example: walking AnalysisNodes with 3
                            // nodes after an earlier walk leaves exactly those 3 under
                            // AnalysisNode.
                            if (analysisObjectEnumerator.CurrentItem == 0 && AnalysisObjects.ContainsKey(itemType))
                            {
                                AnalysisObjects.Remove(itemType);
                            }
                            if (!AnalysisObjects.ContainsKey(itemType))
                            {
                                AnalysisObjects.Add(itemType, new List<AnalysisObject>());
                            }

                            // Skips an object already present in the list as judged by Equals.
                            if (!AnalysisObjects[itemType].Contains(item))
                            {
                                AnalysisObjects[itemType].Add(item);
                            }
                        }
                        catch (Exception)
                        {
                            var list = analysisObjectIDs;
                        }

                        // Cast with as, so an item whose type is not T is cached under its own
                        // type name but is yielded as null.
                        yield return item as T;
                    }
                }
            }
            }
        }
    }
}
