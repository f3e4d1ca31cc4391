/*
 * Collects analysis objects into a named group, wrapping each one in a TeklaEntity labelled with
 * its ID and type name.
 */
using System.Collections.Generic;
using Tekla.Structures.Analysis;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tek.Core.TeklaModel
{
    public class TeklaAnalyticalObject
    {
        public string Name { get; set; }
        public Analysis TeklaAnalysis { get; set; }
        public List<TeklaEntity> AnalysisObjects { get; set; }

        /// <summary>
        /// Creates the list on the first add; objects are appended without any duplicate check.
        /// </summary>
        public void AddToList(AnalysisObject obj)
        {
            if (AnalysisObjects == null)
            {
                AnalysisObjects = new List<TeklaEntity>();
            }

            var entity = new TeklaEntity
            {
                Name = GetName(obj),
                TeklaItem = obj
            };

            AnalysisObjects.Add(entity);
        }

        private string GetName(AnalysisObject obj)
        {
            // For example, an AnalysisPart with ID 42 gives "42 AnalysisPart".
            return $"{obj.ID} {obj.GetType().Name}";
        }
    }
}
