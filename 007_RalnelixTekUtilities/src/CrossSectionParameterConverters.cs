/*
 * Converts a CrossSection's parameters into CrossSectionParameter records for writing out, and
 * builds a profile string for concrete sections. Each static ParameterMap list pairs a Tekla
 * parameter name (first argument) with a Tortetra parameter name (second argument) for one
 * ProfileShape. CrossSectionParameterMap indexes these lists by shape. GetParametersToMap hands
 * out copies of a list, and GetParametersToWrite reads each Tortetra name from the section's
 * parameters. AddParamterToDictionary then sets the type and id of each emitted record.
 * Rolled-catalog sections skip the maps and emit a single profile parameter found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Structural.DataExchange.DataStructures;


namespace Ralnelix.Tek.Utilities
{
    public static class CrossSectionParameterConverters
    {

        /// <summary>
        /// Lists with identical content, such as rectangle and oval, are still separate instances,
        /// so each shape keeps its own list.
        /// </summary>
        private static readonly List<ParameterMap> RectangleParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b","B")
        };

        private static readonly List<ParameterMap> OvalParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b","B")
        };

        private static readonly List<ParameterMap> CircleParameters = new List<ParameterMap>
        {
            new ParameterMap("d","D")
        };

        /// <summary>
        /// One Tekla name can feed several Tortetra parameters. Here "t" supplies both th and sh,
        /// so both receive the same thickness.
        /// </summary>
        private static readonly List<ParameterMap> LShapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b",  "B"),
            new ParameterMap("t","th"),
            new ParameterMap("t",  "sh")
        };

        private static readonly List<ParameterMap> LInvertedShapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b",  "B"),
            new ParameterMap("t","th"),
            new ParameterMap("t",  "sh")
        };

        private static readonly List<ParameterMap> IshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap( "b","Bh"),
            new ParameterMap("b","Bs"),
            new ParameterMap( "t","ts"),
            new ParameterMap("t","th"),
            new ParameterMap("s","s"),

        };
        private static readonly List<ParameterMap> UshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b", "B"),
            new ParameterMap("t","th"),
            new ParameterMap("t",  "sh")
        };



        /// <summary>
        /// C and Z shapes map Tekla b and h onto Tortetra A and B, and fan the single Tekla "t" out
        /// to every thickness entry.
        /// </summary>
        private static readonly List<ParameterMap> CshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("b","A"),
            new ParameterMap("t","tha1"),
            new ParameterMap("t","tha2"),
            new ParameterMap("h","B"),
            new ParameterMap("t","thb1"),
            new ParameterMap("t","thb2")
        };

        private static readonly List<ParameterMap> ZshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("b","A"),
            new ParameterMap("t","tha1"),
            new ParameterMap("h","B"),
            new ParameterMap("t","thb1"),
            new ParameterMap("t","thb2"),
            new ParameterMap("b","C"),
        };

        private static readonly List<ParameterMap> TshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","H"),
            new ParameterMap("b","B"),
            new ParameterMap("t","th"),
            new ParameterMap("t","sh")
        };

        private static readonly List<ParameterMap> OshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","A"),
            new ParameterMap("t","tha"),
            new ParameterMap("b","B"),
            new ParameterMap("s","thb"),

        };


        private static readonly List<ParameterMap> XshapeParameters = new List<ParameterMap>
        {
            new ParameterMap("h","A"),
            new ParameterMap("t","tha"),
            new ParameterMap("b","B"),
            new ParameterMap("s","thb"),

        };


        /// <summary>
        /// Here "t" carries the vertex count "n", which IsLongTypeTortetraParameter marks as a
        /// long-typed value.
        /// </summary>
        private static readonly List<ParameterMap> PolygonParameters = new List<ParameterMap>
        {
            new ParameterMap("d","R"),
            new ParameterMap("t","n"),

        };



        /// <summary>
        /// Shapes missing from this dictionary get an empty map from GetParametersToMap. Those
        /// sections then write only their Material parameter.
        /// </summary>
        private static readonly Dictionary<ProfileShape, List<ParameterMap>> CrossSectionParameterMap =
            new Dictionary<ProfileShape, List<ParameterMap>>()
            {
                {ProfileShape.FullRectangle, RectangleParameters},
                {ProfileShape.FullOval, OvalParameters},
                {ProfileShape.FullRound, CircleParameters},
                {ProfileShape.LShape,LShapeParameters},
                {ProfileShape.LInverted,LInvertedShapeParameters},
                {ProfileShape.IShape,IshapeParameters},
                {ProfileShape.TShape,TshapeParameters},
                {ProfileShape.UShape,UshapeParameters},
                {ProfileShape.CShape,CshapeParameters},
                {ProfileShape.ZShape,ZshapeParameters},
                {ProfileShape.OShape,OshapeParameters},
                {ProfileShape.XShape,XshapeParameters},
                {ProfileShape.Polygon,PolygonParameters}

            };


        /// <summary>
        /// Returns an empty list when the section has no parameters. Otherwise the Material
        /// parameter is always attempted first, followed by the catalog-specific parameters. A
        /// catalog that is neither rolled nor parameter-map yields Material alone.
        /// </summary>
        public static List<CrossSectionParameter> GetParametersToWrite(this CrossSection crossSection)
        {

            var dict = new List<CrossSectionParameter>();
            var parameters = crossSection.Parameters;
            if (parameters == null || parameters.Count <= 0)
                return dict;

            // The cast list is used only for the name searches in the rolled branch. The
            // parameter-map branch reads the parameters collection by key.
            var availableParameters = parameters.Values.Cast<ModelDataParameter>().ToList();

            AddParamterToDictionary("Material", parameters["Material"], dict);


            if (crossSection.IsRolledCatalog())
            {
                var tortetraParam = crossSection.ProfileShape.GetProfileShapeParamName();
                // An exact case-insensitive name match is tried first. If none exists, the first
                // parameter whose name contains the profile name as a substring is used. If
                // neither finds a match, param is null and AddParamterToDictionary adds nothing.
                var param = availableParameters.FirstOrDefault(x => x.Name.Equals(tortetraParam, StringComparison.OrdinalIgnoreCase))
                            ?? availableParameters.FirstOrDefault(x => x.Name.ToLowerInvariant().Contains(tortetraParam.ToLowerInvariant()));

                AddParamterToDictionary(tortetraParam, param, dict);
            }

            else if (crossSection.IsParameterMapCatalog())
            {
                crossSection.GetParametersToMap().ForEach(x =>
                {
                    // The record is named by the Tortetra parameter. When a Tekla name fans out to
                    // several entries, each Tortetra name is read and added on its own.
                    AddParamterToDictionary(x.TortetraParameter, parameters[x.TortetraParameter], dict);
                });
            }

            return dict;
        }



        /// <summary>
        /// Builds a profile string from a dictionary of Tortetra names to numeric strings. A
        /// missing key counts as 0. FullRound gives "D" plus the formatted diameter. LShape gives
        /// "CLL" with H, B and th joined by '*'.
        /// </summary>
        public static string GetDefaultProfileStringForConcrete(this CrossSection crossSection, Dictionary<string, string> parameters)
        {


            switch (crossSection.ProfileShape)
            {

                case ProfileShape.FullRound:
                    {
                        var d = parameters.ContainsKey("D") ? parameters["D"].ParseDoubleString() : 0;
                        return $"D{(d).ToTeklaLength()}";
                    }

                case ProfileShape.LShape:
                    {
                        var h = parameters.ContainsKey("H") ? parameters["H"].ParseDoubleString() : 0;
                        var b = parameters.ContainsKey("B") ? parameters["B"].ParseDoubleString() : 0;
                        var th = parameters.ContainsKey("th") ? parameters["th"].ParseDoubleString() : 0;

                        return $"CLL{(h).ToTeklaLength()}*{(b).ToTeklaLength()}*{(th).ToTeklaLength()}";
                    }



                // Every other shape joins all positive values, in dictionary enumeration order,
                // with '*'. For example, H "300" and B "200" give the two formatted lengths joined
                // as "300*200". For a section in the rolled catalog, no value is appended, so the
                // result is an empty string.
                default:
                    var returnstr = "";
                    foreach (var param in parameters)
                    {
                        var value = param.Value.ParseDoubleString();
                        if (!crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Rolled.1", StringComparison.OrdinalIgnoreCase) && value > 0)
                            returnstr += $"{(value).ToTeklaLength()}*";
                    }
                    // Each appended value carries a trailing '*', so the final separator is
                    // trimmed here.
                    return returnstr.TrimEnd('*');

            }

        }

        /// <summary>
        /// Null parameters are skipped silently, which lets callers pass the results of lookups
        /// that may have failed.
        /// </summary>
        private static void AddParamterToDictionary(string paramName, ModelDataParameter parameter, ICollection<CrossSectionParameter> dict)
        {
            if (parameter == null)
                return;
            // String maps to String, PositiveInt maps to Integer, and every other value type is
            // treated as Real.
            var paramType =
                parameter.Type == ParameterValueType.String ?
                    ParamType.String :
                    parameter.Type == ParameterValueType.PositiveInt ?
                        ParamType.Integer :
                        ParamType.Real;
            // The id is 1 for strings and 2 for a parameter whose source name is "n", whatever its
            // value type. Otherwise the id is the enum's numeric value plus one. The check uses
            // parameter.Name, not paramName.
            var paramId =
                parameter.Type == ParameterValueType.String ? 1 :
                 (IsLongTypeTortetraParameter(parameter.Name) ? 2 : ((int)parameter.Type) + 1);

            dict.Add(new CrossSectionParameter
            {
                Name = paramName,
                Value = parameter.ParameterValue,
                ParamId = paramId,
                ValueType = paramType
            });

        }

        /// <summary>
        /// Compares the name to "n", ignoring case. Calling this on a null string throws, because
        /// Equals is invoked on the instance.
        /// </summary>
        public static bool IsLongTypeTortetraParameter(this string parameterName)
        {
            return parameterName.Equals("n", StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Returns new ParameterMap instances, so callers can change Value without altering the
        /// shared static lists. An unmapped shape gives an empty list.
        /// </summary>
        public static List<ParameterMap> GetParametersToMap(this CrossSection crossSection)
        {

            if (!CrossSectionParameterMap.ContainsKey(crossSection.ProfileShape))
                return new List<ParameterMap>();

            return CrossSectionParameterMap[crossSection.ProfileShape].Select(x =>
                new ParameterMap(x.TeklaParameter, x.TortetraParameter, x.Value))
                .ToList();

        }



    }

}
