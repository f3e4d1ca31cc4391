/*
 * Builds the table descriptions that map CrossSection objects to rows of a Tortetra-format file,
 * pairing each column with a getter used when writing and, for most columns, a setter used when
 * reading. Two entry points produce either the catalog-based table or the numerical table, and
 * both store the given Materials in a shared static property that the setters later search to
 * resolve material names. On reading, the "Parameters" subtable flows through ProcessParameters
 * into LoadParameters, which fills the section's Parameters dictionary, and then into
 * SetSectionNames, which chooses names and profile shape by catalog. The "Elements" subtable
 * carries polygon points for general sections in both directions.
 */
using Ralnelix.Tortetra.IO.TortetraFileDefinition;
using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Geometry;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    /// <summary>
    /// Static class to create generate paramater map for each element of CrossSection in TORTETRA.
    /// </summary>
    public static class CrossSectionDefinitions
    {
        /// <summary>
        /// Mainly catalog based cross sections. Includes (Timber, Concrete, RC, Steel, Rolled section and BuildIn beam section)
        /// </summary>
        /// <param name="materials">collections of materials processed from Material section</param>
        /// <returns>Returns the param map to write catalog based cross section, for reading for parsing file</returns>
        public static Table<CrossSection> GetCrossSectionParamMap(Materials materials = null)
        {
            // Stored statically, so the latest call replaces the collection used by every setter
            // in this class, including those of tables built earlier.
            MaterialCollection = materials;

            // Column indices are the positions written to the file. When writing, "Name" always
            // emits "CS" whatever the section, while reading stores the file value in Name; "Type"
            // writes GetCrossSectionType but reads into FEMSectionName, and "Catalog item" is read
            // with long.Parse.
            return new Table<CrossSection>
            {
                TableName = "CrossSection.EP_CssGeometry.1",
                TableGuid = "94B09309-7A24-4052-AB74-0DA64917CFA1",
                Name = "Cross-sections",
                ContainerName = "CrossSection.EP_CrossSection.1",
                ContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}",
                Params = new List<ParamDefinition<CrossSection>>
                {
                    new ParamDefinition<CrossSection>(0,"Name" , ParamType.String, pObj=>"CS" , (proj, pObj , val)=> pObj.Name=val.ToString()),
                    new ParamDefinition<CrossSection>(1,"Type" , ParamType.String, pObj=> pObj==null?null:pObj.GetCrossSectionType(),(proj, pObj , val)=> pObj.FEMSectionName=val.ToString()),
                    new ParamDefinition<CrossSection>(2,"Catalog ID" , ParamType.String, pObj=>pObj?.FEMCatalog,(proj , pObj , val)=> pObj.FEMCatalog=val.ToString()),
                    new ParamDefinition<CrossSection>(3,"Catalog item" , ParamType.Long, pObj=> pObj==null?(long?)null:pObj.GetCatalogId(),(proj , pObj , val)=> pObj.FEMCatalogId=long.Parse(val.ToString())),
                    new ParamDefinition<CrossSection>(4,"Parameters",ParamType.SubTable, GetParameterTableForCrossSection,ProcessParameters),
                    new ParamDefinition<CrossSection>(5,"Elements",ParamType.SubTable, GetElementsSubTable,ProcessElementsSubtable),
                }
            };
        }

        /// <summary>
        /// Numerical sections with geometry definition
        /// </summary>
        /// <param name="materials">Collection of materials processed from Material section</param>
        /// <returns>Returns the param map to write numerical section, for reading for parsing file</returns>
        public static Table<CrossSection> GetNumericalSectionParamMap(Materials materials = null)
        {
            // Same shared material state as the catalog map, so whichever builder ran last
            // supplies the lookups.
            MaterialCollection = materials;
            // Indices 1 and 5 to 8 are not defined here; columns 9 to 34 are appended by the loop
            // below.
            var paramList = new List<ParamDefinition<CrossSection>>
            {
                new ParamDefinition<CrossSection>(0,"Name" , ParamType.String, pObj=>pObj?.Name,(proj, pObj , val)=> pObj.Name=val.ToString()),
                new ParamDefinition<CrossSection>(2,"Type" , ParamType.String, pObj=> pObj==null?null:pObj.GetCrossSectionType(),(proj, pObj , val)=> pObj.FEMSectionName=val.ToString()),
                new ParamDefinition<CrossSection>(3,"Detailed" , ParamType.String, pObj=>"Numerical",(project , section , val)=> {section.FEMSectionName+=" ("+val+")"; section.BIMSectionName=section.FEMSectionName;}),
                new ParamDefinition<CrossSection>(4,"Material" , ParamType.ProjectObject, pObj=>pObj?.Material,SetMaterial),
            };

            // Twenty-six property names, one for each column index from 9 through 34.
            var coolectionParams = new List<string>
            {
                "A","Ay","Az","It","Iy","Iz","Iw","Wely",
                 "Welz","Wply","Wplz","dy","dz","cYUCS",
                 "cZUCS","Alpha","AL","AD","Mply+","Mply-",
                 "Mplz+","Mplz-","iy","iz","Beta y","Beta z"
            };

            // Column i takes name i - 9, so column 9 is "A" and column 34 is "Beta z", the last of
            // the 26 names.
            for (int i = 9; i <= 34; i++)
            {
                // Each of these columns has only a getter, which returns the constant 0.01 for
                // every section.
                paramList.Add(new ParamDefinition<CrossSection>(i, coolectionParams[i - 9], ParamType.Long, pObj => 0.01));
            }
            return new Table<CrossSection>
            {
                TableName = "EP_CrossSection.EP_.1",
                TableGuid = "8DC4AC91-0FD4-43E6-92A9-8440F632C9E9",
                Name = "Cross-sections",
                ContainerName = "CrossSection.EP_CrossSection.1",
                ContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}",
                Params = paramList
            };
        }

        /// <summary>
        /// Set only by the two map builders and appended to by AddUnknownMaterial; read by every
        /// material lookup below.
        /// </summary>
        private static Materials MaterialCollection { get; set; }

        /// <summary>
        /// Setter for the numerical "Material" column: the text is trimmed and matched
        /// case-sensitively against the collection keys; when nothing matches, the default pair's
        /// null Value is stored under "Material".
        /// </summary>
        private static void SetMaterial(Project proj, CrossSection arg2, object arg3)
        {
            var materialName = arg3.ToString().Trim();
            arg2.Parameters.Add("Material", MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialName)).Value as Material);
        }

        private static SubTable<CrossSection> GetElementsSubTable(CrossSection crossSection)
        {
            // Only sections from the general-section catalog write an Elements subtable; every
            // other catalog gets null.
            if (!crossSection.FEMCatalog.Equals("EP_CssLibGeneral.EP_ProfLib_General.1"))
            {
                return null;
            }
            // Fixed rows of the polygon element: name "POL1", a type row, material, phase 1 and
            // overlap 0. Point rows are inserted between the Type row and the Materials row.
            List<ParamDefinition<CrossSection>> paramList = new List<ParamDefinition<CrossSection>>
            {
                new ParamDefinition<CrossSection>(0,"Name" , ParamType.String, pObj=>"POL1"),
                new ParamDefinition<CrossSection>(1,"Type" , ParamType.SubTableRow, pObj=> new List<CustomAttribute>(){ new CustomAttribute("v","0"), new CustomAttribute("t","Polygon")}),
                new ParamDefinition<CrossSection>(3,"Materials" , ParamType.ProjectObject, pObj=> pObj.Material),
                new ParamDefinition<CrossSection>(4,"Phase" , ParamType.Long, pObj=> 1),
                new ParamDefinition<CrossSection>(5,"Overlap" , ParamType.Long, pObj=> 0),
            };

            // Entries of PolygonPoints that are not Point are skipped. When all are points, point
            // i lands at list position 2 + i, keeping the points in order ahead of Materials.
            for (int i = 0; i < crossSection.PolygonPoints.Count; i++)
            {
                var point = crossSection.PolygonPoints[i];
                if (point is Point)
                {
                    // A per-iteration copy, because a lambda capturing the for-loop variable would
                    // see its final value rather than this point's index.
                    int i1 = i;
                    // Every point row uses id 2, the same id ProcessElementsSubtable filters on
                    // when reading.
                    paramList.Insert(2 + i, new ParamDefinition<CrossSection>(2, "Point", ParamType.SubTableRow, pObj =>
                    {
                        var p = (Point)point;
                        // v1 is "-1" for the first point and "0" for the rest, coordinates use the
                        // invariant culture so the decimal separator is always a dot, and x holds
                        // the index. For the second point (1.5, 2): v1 "0", v2 "1.5", v3 "2", x
                        // "1".
                        return new List<CustomAttribute>()
                        {
                            new CustomAttribute("v" + 1,i1 == 0 ? "-1" : "0" ),
                            new CustomAttribute("v" + 2, p.X.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                            new CustomAttribute("v" + 3, p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                            new CustomAttribute("x", (i1).ToString())
                        };
                    }));
                }
            }

            return new SubTable<CrossSection>
            {
                Rows = new List<Row<CrossSection>>
                {
                    new Row<CrossSection>()
                    {
                        // A single row with id 0 holds the whole polygon.
                        Id=0,
                        Params = paramList
                    }
                }
            };
        }

        private static void ProcessElementsSubtable(Ralnelix.Structural.Analysis.ModelData.Project project, CrossSection cs, object arg3)
        {
            // Anything other than a non-empty row dictionary, or a null section, leaves the
            // section untouched.
            if (!(arg3 is Dictionary<int, List<Parameter>>) || !((Dictionary<int, List<Parameter>>)arg3).Any() || cs == null) { return; }
            // Only the first row is read; any further rows are ignored.
            var keyValue = ((Dictionary<int, List<Parameter>>)arg3).First();
            var points = new ArrayList();
            // Id 2 rows are the points. The first value is the start flag, and X and Y are read
            // from the second and third values, so a row with fewer values throws.
            keyValue.Value.Where(x => x.Id == 2).ToList().ForEach(x =>
            {
                if (x.Value is List<string> val)
                {
                    points.Add(new Point() { X = val[1].ParseDoubleString(), Y = val[2].ParseDoubleString() });
                };
            });
            // Id 3 is the Materials row written by GetElementsSubTable.
            Parameter materialParam = keyValue.Value.FirstOrDefault(x => x.Id == 3);

            // Applied only when the section has no material yet. This lookup ignores case, unlike
            // SetMaterial, and an unmatched name stores null.
            if (materialParam != null && cs.Material == null)
            {
                var mat = MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialParam.Value.ToString(), StringComparison.OrdinalIgnoreCase)).Value as Material;
                cs.Parameters.Add("Material", mat);
            }

            // Replaces the previous points even when no id-2 rows were found, leaving an empty
            // list.
            cs.PolygonPoints = points;
        }

        private static SubTable<CrossSection> GetParameterTableForCrossSection(CrossSection crossSection)
        {
            // One row per parameter, numbered from 0 upward in list order.
            var paramList = crossSection.GetParametersToWrite();
            var rowId = 0;
            // rowId++ runs as ToList enumerates, giving ids 0, 1, 2 and so on. Each row writes the
            // name in column 0 and the value under the parameter's own ParamId and value type, the
            // pairing LoadParameters reads back.
            return new SubTable<CrossSection>
            {
                Rows = paramList.Select(x=> new Row<CrossSection>
                {
                    Id= rowId++,
                    Params=new List<ParamDefinition<CrossSection>>
                    {
                        new ParamDefinition<CrossSection>(0,x.Name , ParamType.String, pObj=>x.Name),
                        new ParamDefinition<CrossSection>(x.ParamId,x.Name+"Value" , x.ValueType, pObj=> x.Value),
                    }
                }).ToList()
            };
        }

        private static void ProcessParameters(Ralnelix.Structural.Analysis.ModelData.Project project, CrossSection crossSection, object arg2)
        {
            if (!(arg2 is Dictionary<int, List<Parameter>>) || !((Dictionary<int, List<Parameter>>)arg2).Any() || crossSection == null) { return; }
            // All rows are flattened into one list so that each name entry is directly followed by
            // its value entry.
            var parameters = new List<Parameter>();
            ((Dictionary<int, List<Parameter>>)arg2).Values.ToList().ForEach(x => { x.ForEach(parameters.Add); });

            // Parsing runs first because SetSectionNames relies on both the returned list and the
            // entries it puts into crossSection.Parameters.
            var parsedParameters = LoadParameters(crossSection, parameters);
            SetSectionNames(crossSection, parsedParameters);
        }

        /// <summary>
        /// Reads the flat list as pairs: the entry at index is the name and the entry at index + 1
        /// the value. For [name "H", value "300" with id 5] it yields H = "300" with ParamId 5 and
        /// moves index to 2.
        /// </summary>
        private static List<CrossSectionParameter> LoadParameters(CrossSection crossSection, List<Parameter> parameters)
        {
            var parsedParameters = new List<CrossSectionParameter>();
            var index = 0;
            // Counter giving repeated material entries distinct keys, built as "Mat " followed by
            // a space and the counter.
            int materialIndex = 0;
            while (true)
            {
                var key = parameters[index].Value.ToString();
                // A following entry with id zero or below is not a value, so the scan moves
                // forward by one to realign on the next name.
                if (parameters[index + 1].Id <= 0)
                {
                    index++;
                    continue;
                }

                var paramValue = parameters[index + 1].Value.ToString();
                var param = new CrossSectionParameter()
                {
                    Name = key,
                    Value = paramValue,
                    ValueType = parameters[index + 1].ParamType,
                    ParamId = parameters[index + 1].Id
                };

                parsedParameters.Add(param);

                // Existing keys are never overwritten, so the first occurrence of a name wins in
                // the dictionary, though later duplicates still enter parsedParameters.
                if (!crossSection.Parameters.ContainsKey(key))
                {
                    // ParamId 1 marks the section material, stored under the row's own name.
                    if (param.ParamId == 1)
                    {
                        AddUnknownMaterial(paramValue);

                        var cm = MaterialCollection.FirstOrDefault(x => x.Key.Equals(paramValue, StringComparison.OrdinalIgnoreCase)).Value as Material;
                        crossSection.Parameters.Add(key, cm);
                    }
                    else if (key.Contains("Mat "))
                    {
                        AddUnknownMaterial(paramValue);

                        var mat = MaterialCollection.FirstOrDefault(x => x.Key.Equals(paramValue, StringComparison.OrdinalIgnoreCase)).Value as Material;
                        crossSection.Parameters.Add($"{"Mat "} {materialIndex++}", mat);
                    }
                    else if (long.TryParse(paramValue, out long result))
                    {
                        crossSection.Parameters.Add(key, result);
                    }
                    else if (paramValue.ParseDoubleString() > 0)
                    {
                        crossSection.Parameters.Add(key, paramValue.ParseDoubleString());
                    }
                    else
                    {
                        crossSection.Parameters.Add(key, paramValue);
                    }

                }
                // Steps past the name and its value; the loop ends once index reaches the list
                // count.
                index += 2;
                if (index >= parameters.Count)
                {
                    break;
                }
            }

            return parsedParameters;
        }

        /// <summary>
        /// Only a null or empty name adds anything: a material named "Unknown" with id Count + 1
        /// and type Unknown. Non-empty names are never added.
        /// </summary>
        private static void AddUnknownMaterial(string materialName)
        {
            if (string.IsNullOrEmpty(materialName))
            {
                materialName = "Unknown";
                MaterialCollection.Add(new Material(MaterialCollection.Count + 1, materialName, 0, MaterialType.Unknown.ToString(), default(Material.MaterialCode)));
            }
        }

        private static void SetSectionNames(CrossSection crossSection, List<CrossSectionParameter> parsedParameters)
        {
            // ParamId 1 identifies the material parameter, as in LoadParameters.
            var materialParam = parsedParameters.FirstOrDefault(x => x.ParamId == 1);
            // When the section has no material but the file named one, any "Material" entry is
            // replaced by a placeholder with id 999 named after that value, and no section names
            // are set in this branch.
            if (crossSection.Material == null && materialParam != null)
            {
                if (crossSection.Parameters.ContainsKey("Material"))
                {
                    crossSection.Parameters.Remove("Material");
                }
                crossSection.Parameters.Add("Material", new Material(999, materialParam.Value.ToString(), 10, MaterialType.Unknown.ToString()));
            }
            else if (crossSection.Material == null)
            {
                SetPropertiesForGeneralSection(crossSection);
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLibGeneral.EP_ProfLib_General.1"))
            {
                crossSection.FEMSectionName = crossSection.Name + " (General Sections)";
                crossSection.BIMSectionName = crossSection.FEMSectionName;
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Rolled.1"))
            {
                SetPropertiesForRolleedSection(crossSection, parsedParameters);
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_BuildInBeams.1"))
            {
                SetPropertiesForBuildInSections(crossSection, parsedParameters);
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Timber.1")
                     || crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Concrete.1")
                     || crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Geometric.1"))
            {
                SetPropertiesForParametricSection(crossSection, parsedParameters);
            }
            else
            {
                crossSection.BIMSectionName = crossSection.FEMSectionName;
            }
        }

        private static void SetPropertiesForParametricSection(CrossSection crossSection, List<CrossSectionParameter> parsedParameters)
        {
            // Shape comes from the catalog item id and catalog. Parameters are grouped by name, so
            // a duplicated name contributes only its first value to the profile string.
            crossSection.ProfileShape = crossSection.FEMCatalogId.GetProfileShapeForCatalog(crossSection.FEMCatalog);
            var paramString = crossSection.GetDefaultProfileStringForConcrete(parsedParameters.GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.First().Value.ToString()));
            // With FEM name "T" and profile string "P", the FEM name becomes "T (P)" while the BIM
            // name is just "P".
            crossSection.FEMSectionName += $" ({paramString})";
            crossSection.BIMSectionName = paramString;
        }

        private static void SetPropertiesForRolleedSection(CrossSection crossSection, List<CrossSectionParameter> parsedParameters)
        {
            CrossSectionParameter param = GetRolledSectionParameter(parsedParameters);
            // Keeps the text before the first '|', so "HEA200|x" gives "HEA200"; with no parameter
            // the section name is used.
            crossSection.FEMSectionName = param != null ? param.Value.ToString().Split('|')[0] : crossSection.Name;
            crossSection.ProfileShape = crossSection.FEMCatalogId.GetProfileShapeForCatalog(crossSection.FEMCatalog);
        }

        private static void SetPropertiesForBuildInSections(CrossSection crossSection, List<CrossSectionParameter> parsedParameters)
        {
            CrossSectionParameter param = GetRolledSectionParameter(parsedParameters);
            crossSection.FEMSectionName = param == null ? crossSection.Name : param.Value.ToString().Split('|')[0] ?? "";
            // Shape is derived from the parameter's name; without a parameter it is set to the
            // value -1.
            crossSection.ProfileShape = param != null ? param.Name.GetProfileShapeFromParamNameForSteel() : (ProfileShape)(-1);
        }

        private static CrossSectionParameter GetRolledSectionParameter(List<CrossSectionParameter> parsedParameters)
        {
            // First parameter whose name contains "section" or "joist", ignoring case.
            var param = parsedParameters.FirstOrDefault(x =>
            {
                var containsSectionParam = x.Name.ToLowerInvariant();
                return containsSectionParam.Contains("section") || containsSectionParam.Contains("joist");
            });

            if (param == null)
            {
                // Split always yields at least one element, so this fallback picks the last parsed
                // parameter, or null when the list is empty.
                param = parsedParameters.LastOrDefault(x => x.Value.ToString().Split('|').Length > 0);
            }

            return param;
        }

        private static void SetPropertiesForGeneralSection(CrossSection crossSection)
        {
            // Placeholder general material with id Count + 1; it is stored on the section but not
            // added to the shared collection.
            Material material = new Material(MaterialCollection.Count + 1, "GeneralMaterial", 0, MaterialType.General.ToString());
            crossSection.Parameters.Add("Material", material);
            crossSection.FEMSectionName = crossSection.Name + " (General Sections)";
            crossSection.BIMSectionName = crossSection.FEMSectionName;
            // As with built-in sections lacking a parameter, the value -1 is used for the profile
            // shape.
            crossSection.ProfileShape = (ProfileShape)(-1);
        }
    }
}
