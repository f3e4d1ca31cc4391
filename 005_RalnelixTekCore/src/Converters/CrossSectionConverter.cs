using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ralnelix.Structural.ModelData.Geometry;
using Ralnelix.Tek.Utilities;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Converters
{
    public static class CrossSectionConverter
    {
        /// <summary>
        /// Every public double property of the first subsection is read by reflection and converted
        /// with ToTortetraLength. With no subsection, the same keys are returned with 0, so callers
        /// always see the same key set.
        /// </summary>
        public static Dictionary<string, double> GetParameters(this AnalysisCrossSection analysisCrossSection)
        {
            IEnumerable<PropertyInfo> propertyInfos =
                typeof(AnalysisSubSection)
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.PropertyType == typeof(double));

            AnalysisSubSection subsection = analysisCrossSection.AnalysisSubSections.FirstOrDefault();
            if (subsection != null)
            {
                return propertyInfos
                    .ToDictionary(x => x.Name, x => ((double) x.GetValue(subsection, null)).ToTortetraLength());
            }

            return propertyInfos.ToDictionary(x => x.Name, x => 0.0);
        }

        /// <summary>
        /// Only the first subsection's outline is used; with no subsection the list is empty.
        /// </summary>
        public static List<Ralnelix.Structural.ModelData.Geometry.Point> GetCrossSectionPoints(this AnalysisCrossSection analysisCrossSection)
        {
            AnalysisSubSection subsection = analysisCrossSection.AnalysisSubSections.FirstOrDefault();
            if (subsection != null)
            {
                return subsection.Points.Select(x => PositionConverters.ConvertToPoint(x)).ToList();
            }

            return new List<Ralnelix.Structural.ModelData.Geometry.Point>();
        }
    }
}
