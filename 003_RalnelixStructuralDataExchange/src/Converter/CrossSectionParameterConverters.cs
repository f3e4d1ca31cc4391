/*
 * Turns a cross-section's parameter map into the list of CrossSectionParameter entries to write,
 * and builds a default profile string from a dictionary of text values. Rolled sections export
 * only the material and the one parameter matching the profile shape, and other catalogs export
 * every parameter sorted by Id. AddToParametersCollection fixes each entry's value type and
 * numeric id, and IsLongTypeParameter marks the one name that gets id 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class CrossSectionParameterConverters
    {
        public static List<CrossSectionParameter> GetParametersToWrite(this CrossSection crossSection)
        {
            var temp = new List<CrossSectionParameter>();
            var parameters = crossSection.Parameters;

            // With no parameters, an empty list is returned rather than null.
            if (parameters == null || parameters.Count <= 0) return temp;
            var parameterList = parameters.Values.Cast<ModelDataParameter>().ToList();

            if (crossSection.IsRolledCatalog())
            {
                AddToParametersCollection("Material", parameters["Material"], temp);

                var profName = crossSection.ProfileShape.GetProfileShapeParamName();
                // An exact case-insensitive name match wins; failing that, the first name
                // containing the shape's parameter name in any case is used, and if neither exists
                // the null is dropped by AddToParametersCollection.
                var key = parameterList.FirstOrDefault(x => x.Name.Equals(profName, StringComparison.OrdinalIgnoreCase)) ??
                          parameterList.FirstOrDefault(x =>
                               x.Name.ToLowerInvariant().Contains(profName.ToLowerInvariant()));

                AddToParametersCollection(profName, key, temp);
            }
            else
            {
                var catalogDefinition = crossSection.Parameters.Enumerator;
                // Reset moves the enumerator before the first item, so a position left by an
                // earlier pass does not skip parameters.
                catalogDefinition.Reset();
                var parameterListInOrder = new List<ModelDataParameter>();
                while (catalogDefinition.MoveNext())
                {
                    var cd = (ModelDataParameter)catalogDefinition.Current;
                    if (cd != null)
                        parameterListInOrder.Add(cd);
                }
                parameterListInOrder.OrderBy(x => x.Id).ToList()
                    .ForEach(x => AddToParametersCollection(x.Name, x, temp));
            }
            return temp;
        }

        /// <summary>
        /// Lengths are multiplied by 1000 after double.Parse under the current culture, and a
        /// missing key counts as 0. For a rectangle with H 0.5, B 0.3 and th 0.05 the result is
        /// CLL500*300*50; a round section with D 0.4 gives D400.
        /// </summary>
        public static string GetDefaultProfileStringForConcrete(this CrossSection crossSection,
            Dictionary<string, string> parameters)
        {
            switch (crossSection.ProfileShape)
            {
                case ProfileShape.Rectangle:
                    var height = parameters.ContainsKey("H") ? double.Parse(parameters["H"]) : 0;
                    var width = parameters.ContainsKey("B") ? double.Parse(parameters["B"]) : 0;
                    var thickness = parameters.ContainsKey("th") ? double.Parse(parameters["th"]) : 0;
                    return string.Format("CLL{0}*{1}*{2}", height * 1000, width * 1000, thickness * 1000);

                case ProfileShape.Round:
                    var diameter = parameters.ContainsKey("D") ? double.Parse(parameters["D"]) : 0;
                    return string.Format("D{0}", diameter * 1000);
            }
            var str = "";

            foreach (var parameter in parameters)
            {
                double tempVal;
                // Other shapes join every parseable value times 1000 with '*' in dictionary order,
                // so {H: 0.2, B: 0.1} gives 200*100; in the rolled catalog nothing is added and
                // the result is empty.
                if (!crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Rolled.1",
                        StringComparison.OrdinalIgnoreCase) &&
                    double.TryParse(parameter.Value, out tempVal))
                {
                    str += string.Format("{0}*", tempVal * 1000);
                }
            }

            return str.TrimEnd('*');
        }

        public static bool IsLongTypeParameter(this string parameterName)
        {
            return parameterName.Equals("n", StringComparison.OrdinalIgnoreCase);
        }

        private static void AddToParametersCollection(string paramName, ModelDataParameter parameter, ICollection<CrossSectionParameter> collection)
        {
            if (parameter == null)
            {
                return;
            }
            // Message maps to Message and Length to Integer; every other parameter type is written
            // as String.
            var paramType = parameter.Type == ParameterValueType.Message
                ? DataStructures.ParamType.Message
                : parameter.Type == ParameterValueType.Length ? DataStructures.ParamType.Integer : DataStructures.ParamType.String;

            // Id is 1 for messages, 2 for a parameter named n in any case, and otherwise the enum
            // value plus one.
            var modelParametersType = parameter.Type == ParameterValueType.Message ? 1 : parameter.Name.IsLongTypeParameter() ? 2 :
                (int)parameter.Type + 1;

            collection.Add(new CrossSectionParameter
            {
                Name = paramName,
                Value = (parameter.ParameterValue as Material)?.Name ?? parameter.ParameterValue,
                ParamId = modelParametersType,
                ValueType = paramType
            });
        }
    }
}
