/*
 * Converts a project's cross-sections to and from XML parameter tables in two layouts: a general
 * layout and a numerical-section layout, chosen by a table type string in GetTable. On export,
 * GetContentToWrite filters the sections and hands them to a table writer, which calls each
 * column's getter, including getters that build sub-tables for section parameters and polygon
 * elements. On import, LoadData picks the layout from the table element's type attribute and the
 * table reader calls each column's setter. Sub-table setters pair name and value rows, resolve
 * materials against the static MaterialCollection, and then derive section names and profile shape
 * from the catalog. The constructor must set MaterialCollection before any import that touches
 * materials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.Converter;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.Enums;

using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;

using Ralnelix.Structural.ModelData;

using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Geometry;
using CrossSection = Ralnelix.Structural.ModelData.CrossSection;
using Material = Ralnelix.Structural.ModelData.Material;
using MaterialType = Ralnelix.Structural.DataExchange.Enums.MaterialType;
using ParamType = Ralnelix.Structural.DataExchange.DataStructures.ParamType;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    /// <summary>
    /// Column definitions for the cross-section tables, exposed through IParamDefinition so the
    /// exchange code can find this class by container name.
    /// </summary>
    internal class CrossSectionDefinitions :IParamDefinition
    {
        /// <summary>
        /// The material collection goes into a static property, so every instance shares it and
        /// each construction replaces the collection used by earlier instances.
        /// </summary>
        public CrossSectionDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials = null)
        {
            XmlConstants = xmlConstants;
            MaterialCollection = materials;
        }
        private IXmlConstants XmlConstants { get; }

        /// <summary>
        /// Plain substring test: any container name that contains "CrossSection" is accepted.
        /// </summary>
        public bool CanParse(string container)
        {
            return container.Contains("CrossSection");
        }

        /// <summary>
        /// Reads straight into the project's own CrossSections collection.
        /// </summary>
        public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement,
            XNamespace defFileNameSpace,
            ModelData.Project project, DataConversionSettings converterSettings)
        {
            LoadData(tableElement, nameSpace, defTableElement, defFileNameSpace, project, project.CrossSections, converterSettings);
        }

        /// <summary>
        /// An empty args array or an empty first argument gives the general table with every
        /// non-null section; any other type string also filters to sections whose FEMCatalog is
        /// "Numerical Sections".
        /// </summary>
        public XElement GetContentToWrite(ModelData.Project project,
            IDataExchangeSettings dataExchangeSettings,
            DataConversionSettings convertorSettings, params string[] args)
        {
            var type = "";
            if (args.Length > 0)
            {
                type = args[0];
            }

            // The scaffold flag only changes how the general table's Name column is written.
            var table = GetTable(type, dataExchangeSettings.IsScaffoldProject);
            if (table == null) return null;
            // Example: type "EP_CrossSection.EP_.1" picks the numerical layout and keeps only
            // sections catalogued as "Numerical Sections"; with no type, all sections go through
            // the general layout.
            var itr = project.CrossSections.Where(x =>
            {
                var pObj = x.Value;
                return pObj != null && (string.IsNullOrEmpty(type) || pObj.FEMCatalog.Equals("Numerical Sections"));
            });
            return convertorSettings.GetTableWriter<CrossSection>(table).GetContent(itr, null, false);
        }
        /// <summary>
        /// Shared by all instances; the material setters and the section-naming helpers look
        /// materials up by key here.
        /// </summary>
        private static ProjectCollectionBase<Material> MaterialCollection { get; set; }
        
        /// <summary>
        /// Only an exact, case-sensitive match on the numerical table name selects the numerical
        /// layout; every other string, including the empty one, falls back to the general layout.
        /// </summary>
        private Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ModelData.CrossSection> GetTable(string type, bool isScaffoldProject = false)
        {
            if (type.Equals("EP_CrossSection.EP_.1"))
            {
                return GetNumericalSectionParamMap();
            }

            return GetCrossSectionParamMap(isScaffoldProject);
        }
        private Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ModelData.CrossSection> GetCrossSectionParamMap(bool isScaffoldProject)
        {
            // General layout: columns 0 to 6, where Parameters (4) and Elements (5) are sub-tables
            // built per section on write and handed back as row dictionaries on read.
            return new Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ModelData.CrossSection>()
            {
                TableName = "CrossSection.EP_CssGeometry.1",
                TableGuid = "94B09309-7A24-4052-AB74-0DA64917CFA1",
                Name = "Cross-sections",
                ContainerName = "CrossSection.EP_CrossSection.1",
                ContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}",
                Params = new List<ParamDefinition<ModelData.CrossSection>>
                {
                    new ParamDefinition<ModelData.CrossSection>(0, "Name",
                        ParamType.String, pObj =>
                        {
                            if (pObj == null) return null;

                            // Writing goes through the converter so the scaffold flag can alter
                            // the exported name, while reading stores the raw value in Name.
                            return CrossSectionConverter.GetCrossSectionName(pObj, isScaffoldProject);
                        }, (proj, pObj, val) =>
                        {
                            pObj.Name = val.ToString();
                        }),
                    new ParamDefinition<ModelData.CrossSection>(1, "Type",
                        ParamType.String, pObj =>
                        {
                            if (pObj == null) return null;

                            return CrossSectionConverter.GetCrossSectionType(pObj);
                        }, (proj, pObj, val) =>
                        {
                            // The Type column is written from the converter but read back into
                            // FEMSectionName.
                            pObj.FEMSectionName = val.ToString();
                        }),
                    new ParamDefinition<ModelData.CrossSection>(2, "Catalog ID",
                        ParamType.String, pObj => pObj?.FEMCatalog, (proj, pObj, val) =>
                        {
                            pObj.FEMCatalog = val.ToString();
                        }),
                    new ParamDefinition<ModelData.CrossSection>(3, "Catalog item",
                        ParamType.Real, pObj => pObj?.FEMCatalogId, (proj, pObj, val) =>
                        {
                            // The column is declared Real but parsed as a long, so text such as
                            // "3.5" throws a FormatException.
                            pObj.FEMCatalogId = long.Parse(val.ToString());
                        }),
                    new ParamDefinition<ModelData.CrossSection>(4, "Parameters",
                        ParamType.SubTable, 
                        GetParameterTableForCrossSection, ProcessParameters),
                    new ParamDefinition<ModelData.CrossSection>(5, "Elements",
                        ParamType.SubTable,
                        GetElementsSubTable, ProcessElementsSubtable
                    ),
                    new ParamDefinition<ModelData.CrossSection>(6, "Detailed",
                        ParamType.String, 
                        pObj => pObj?.Detailed, (proj, pObj, val) =>
                        {
                            pObj.Detailed = val.ToString();
                        }
                        ),
                }
            };
        }

        /// <summary>
        /// Numerical layout: identity columns 0, 2, 3 and 4, then 26 property columns with ids 9 to
        /// 34 that are written but not read.
        /// </summary>
        private Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ModelData.CrossSection> GetNumericalSectionParamMap()
        {
            
            var paramDefinitions = new List<ParamDefinition<ModelData.CrossSection>>
            {
                new ParamDefinition<ModelData.CrossSection>(0, "Name",
                    ParamType.String, pObj => pObj?.Name, (proj, pObj, val) =>
                    {
                        pObj.Name = val.ToString();
                    }),
                new ParamDefinition<ModelData.CrossSection>(2, "Type",
                    ParamType.String, pObj =>
                    {
                        if (pObj == null) return null;
                        return CrossSectionConverter.GetCrossSectionType(pObj);
                    }, (proj, pObj, val) =>
                    {
                        pObj.FEMSectionName = val.ToString();
                    }),
                new ParamDefinition<ModelData.CrossSection>(3, "Detailed",
                    ParamType.String, 
                    pObj => "Numerical", (project, section, val) =>
                    {
                        // Appends the Detailed value to whatever FEMSectionName holds when this
                        // setter runs; for example "Rect" with value "Numerical" makes both names
                        // "Rect (Numerical)".
                        section.FEMSectionName = section.FEMSectionName + " (" + val.ToString() + ")";
                        section.BIMSectionName = section.FEMSectionName;
                    }),
                new ParamDefinition<ModelData.CrossSection>(4, "Material",
                    ParamType.Reference, 
                    pObj => pObj?.Material, (proj,
                        arg2, arg3) =>
                    {
                       // Material names are resolved against the shared collection in SetMaterial.
                       SetMaterial(proj, arg2, arg3);                                           
                    }),
            };

            // Has exactly 26 names, one for each id from 9 to 34, so paramNames[i - 9] stays in
            // range.
            var paramNames = new List<string> {"A", "Ay","Az","It","Iy","Iz","Iw","Wely","Welz","Wply","Wplz","dy","dz",
                "cYUCS","cZUCS","Alpha","AL","AD","Mply+","Mply-","Mplz+","Mplz-","iy","iz","Beta y","Beta z"};
            // Each property column writes the fixed value 0.01 and has no setter, so imported
            // values for these ids are not stored.
            for (var i = 9; i <= 34; i++)
            {
                paramDefinitions.Add(new ParamDefinition<ModelData.CrossSection>(i, paramNames[i-9],
                ParamType.Real, 
                   pObj => 0.01, null));
            }

            return new Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<ModelData.CrossSection>()
            {
                TableName = "EP_CrossSection.EP_.1",
                TableGuid = "8DC4AC91-0FD4-43E6-92A9-8440F632C9E9",
                Name = "Cross-sections",
                ContainerName = "CrossSection.EP_CrossSection.1",
                ContainerGuid = "{2127A9B3-36BD-11D4-B337-00104BC3B531}",
                Params = paramDefinitions
            };
        }

        /// <summary>
        /// Stores the matched material under the "Material" key of the section's Parameters.
        /// </summary>
        private void SetMaterial(ModelData.Project proj, ModelData.CrossSection arg2, object arg3)
        {
            // Trimming removes padding around the name, and the key match that follows is exact
            // and case-sensitive, unlike the OrdinalIgnoreCase lookups used elsewhere in this
            // class.
            var materialName = arg3.ToString().Trim();
            arg2.Parameters.Add("Material", 
                MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialName)).Value);
        }

        /// <summary>
        /// Builds the single-row polygon sub-table for general-library sections; any other catalog
        /// returns null, so those sections get no Elements content.
        /// </summary>
        private SubTable<ModelData.CrossSection> GetElementsSubTable(ModelData.CrossSection crossSection)
        {
            if (!crossSection.FEMCatalog.Equals("EP_CssLibGeneral.EP_ProfLib_General.1")) return null;
            // Base row before any points are inserted: Name, Type, Materials, Phase, Overlap.
            var rowParamDefinitions = new List<ParamDefinition<ModelData.CrossSection>>
            {
                
                new ParamDefinition<ModelData.CrossSection>(0, "Name",
                    ParamType.String, 
                pObj => "POL1", null),
                new ParamDefinition<ModelData.CrossSection>(1, "Type",
                    ParamType.Custom, 
                pObj => new List<CustomAttribute>{ new CustomAttribute(XmlConstants.ValueElement, "0"),
                                                     new CustomAttribute(XmlConstants.EnumTypeElement, "Polygon")}, null),
                
                new ParamDefinition<ModelData.CrossSection>(3, "Materials",
                    ParamType.Reference, 
                    pObj => pObj.Material, null),
                new ParamDefinition<ModelData.CrossSection>(4, "Phase",
                    ParamType.Real, 
                    pObj => 1, null),
                new ParamDefinition<ModelData.CrossSection>(5, "Overlap",
                    ParamType.Real, 
                    pObj => 0, null),
            };
            // When every entry is a Point, inserting at 2 + index keeps the points in order
            // between Type and Materials; three points give Name, Type, P0, P1, P2, Materials,
            // Phase, Overlap. All point columns share id 2.
            for (var index = 0; index < crossSection.PolygonPoints.Count; index++)
            {
                var point = crossSection.PolygonPoints[index];
                if (point is Point)
                {
                    // A for-loop variable is shared by every closure created in the loop, so
                    // without this copy each point getter would see the final loop count instead
                    // of its own position.
                    var i = index;
                    // The first point carries the flag "-1" and later points carry "0", and
                    // coordinates use the invariant culture so that decimal points survive any
                    // machine locale.
                    rowParamDefinitions.Insert(2+index , new ParamDefinition<ModelData.CrossSection>(2 , "Point",
                        ParamType.Custom, pObj =>
                        {
                            var p = (Point) point;
                            return new List<CustomAttribute>
                            {
                                new CustomAttribute(XmlConstants.ValueElement+1, i == 0 ? "-1" : "0"),
                                new CustomAttribute(XmlConstants.ValueElement + 2, p.X.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                                new CustomAttribute(XmlConstants.ValueElement + 3, p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                                new CustomAttribute(XmlConstants.XElement, i.ToString()),
                            };
                        }, null));
                }
            }
            
            // One row with id 0 holds the whole polygon.
            return new SubTable<ModelData.CrossSection>
            {
                Rows = new List<Row<ModelData.CrossSection>>
                {
                    new Row<ModelData.CrossSection>
                    {
                        Id =0,
                        Params = rowParamDefinitions
                    }
                }
            };
        }

        /// <summary>
        /// Reverses GetElementsSubTable: rebuilds the polygon from the first row's id-2 point
        /// entries and takes the material from the id-3 entry.
        /// </summary>
        private void ProcessElementsSubtable(ModelData.Project project, ModelData.CrossSection cs, object arg3)
        {
            var slabSections = arg3 as Dictionary<int, List<Parameter>>;
            if (slabSections == null || slabSections.Any() == false || cs == null) return;
            // Only the first row is read, which matches the single row that the writer produces.
            var firstRow = slabSections.First();
            var points = new ArrayList();
            // Each point parameter is expected to hold at least three strings: the start flag, X
            // and Y in that order. Values of any other type are skipped.
            firstRow.Value.Where(x => x.Id == 2).ToList().ForEach(x =>
            {
                if (x.Value is List<string> keyVal)
                {
                    points.Add(new Point
                    {
                        X = double.Parse(keyVal[1], System.Globalization.CultureInfo.InvariantCulture),
                        Y = double.Parse(keyVal[2], System.Globalization.CultureInfo.InvariantCulture)
                    });
                }
            });

            // A material from this sub-table is used only when the section has none yet, and the
            // name match ignores case.
            var materialParam = firstRow.Value.FirstOrDefault(x => x.Id == 3);
            if (materialParam != null && cs.Material == null)
            {
                var material = MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialParam.Value.ToString(), StringComparison.OrdinalIgnoreCase)).Value;
                cs.Parameters.Add("Material", material);
            }
            // The polygon is replaced even when no point parsed, which leaves an empty list.
            cs.PolygonPoints = points;
        }
        /// <summary>
        /// Each parameter returned by the converter becomes one row with ids 0, 1, 2 and so on:
        /// column 0 holds the name, and the value column takes the parameter's own id and type.
        /// </summary>
        private SubTable<ModelData.CrossSection> GetParameterTableForCrossSection(ModelData.CrossSection crossSection)
        {
            var parameters = CrossSectionParameterConverters.GetParametersToWrite(crossSection);
            // The counter is incremented inside Select; ToList runs the query once, so the row ids
            // come out in sequence.
            var rowId = 0;
            return new SubTable<ModelData.CrossSection>
            {
                Rows = parameters.Select(x => new Row<ModelData.CrossSection>
                {
                    Id = rowId++,
                    Params = new List<ParamDefinition<ModelData.CrossSection>>
                    {
                        new ParamDefinition<ModelData.CrossSection>(0, x.Name, ParamType.String, pObj=>x.Name, null),
                        new ParamDefinition<ModelData.CrossSection>(x.ParamId, x.Name + "Value", x.ValueType, pObj=>x.Value, null),
                    }
                }).ToList()
            };
        }

        /// <summary>
        /// Flattens all rows into one list in the dictionary's enumeration order, pairs the entries
        /// into name/value parameters, and then derives section names from them.
        /// </summary>
        private void ProcessParameters(ModelData.Project project, ModelData.CrossSection crossSection, object arg2)
        {
            var parameters = arg2 as Dictionary<int, List<Parameter>>;
            if (parameters == null || parameters.Any() == false || crossSection == null) return;
            var prms = new List<Parameter>();
            parameters.Values.ToList().ForEach(x => { x.ForEach(prms.Add); });

            var parsedParameters = LoadParameters(crossSection, prms);
            SetSectionNames(crossSection, parsedParameters);
        }

        /// <summary>
        /// Walks the flat list as name/value pairs: entry i supplies the name and entry i + 1 the
        /// value, as long as the value's id is above zero. Returns every pair, including those
        /// whose name already has an entry in the section's Parameters.
        /// </summary>
        private List<CrossSectionParameter> LoadParameters(ModelData.CrossSection crossSection,
            List<Parameter> parameters)
        {
            var parsedParameters = new List<CrossSectionParameter>();
            var matCount = 0;

            for (int i = 0; i + 1 < parameters.Count; i++)
            {
                var paramKey = parameters[i].Value.ToString();
                // A following entry with id 0 or less is not a value, so the loop moves on by one
                // and treats that entry as the next name; for [A(0), B(0), C(2)] the only pair is
                // B = C.
                if (parameters[i+1].Id<= 0)
                {
                    continue;
                }
                var paramValue = parameters[i + 1].Value.ToString();
                parsedParameters.Add(new CrossSectionParameter
                {
                    Name = paramKey,
                    Value = paramValue,
                    ValueType = parameters[i+1].ParamType,
                });

                // The first value stored under a name wins; later duplicates still appear in the
                // returned list.
                if (!crossSection.Parameters.ContainsKey(paramKey))
                {
                    // A name of "Material" in any case, or a name entry with id 1, is resolved to
                    // a material object and stored under the name itself.
                    if (paramKey.Equals("Material", StringComparison.OrdinalIgnoreCase) || parameters[i].Id == 1)
                    {
                        AddUnknownMaterial(paramValue);
                        var material = MaterialCollection.FirstOrDefault(x => x.Key.Equals(paramValue, StringComparison.OrdinalIgnoreCase)).Value;
                        if (material != null)
                        {
                            crossSection.Parameters.Add(paramKey, material);
                        }
                    }
                    else if (paramKey.Contains("Mat ") || parameters[i].Id == 1)
                    {
                        AddUnknownMaterial(paramValue);
                        var material = MaterialCollection.FirstOrDefault(x => x.Key.Equals(paramValue, StringComparison.OrdinalIgnoreCase)).Value;
                        if (material != null)
                        {
                            // Names that contain "Mat " are stored under generated keys built from
                            // "Mat ", a space and a counter, so the first is "Mat  0" with two
                            // spaces.
                            crossSection.Parameters.Add(string.Format("{0} {1}", "Mat ", matCount++), material);
                        }
                    }
                    else
                    {
                        // Other values keep the narrowest type that parses: "12" becomes a long,
                        // "1,000.5" becomes the double 1000.5 under the invariant culture, and
                        // "S235" stays a string.
                        if (long.TryParse(paramValue, out var iValue))
                        {
                            crossSection.Parameters.Add(paramKey,iValue);
                        }
                        else if (double.TryParse(paramValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out var dValue))
                        {
                            crossSection.Parameters.Add(paramKey,dValue);
                        }
                        else
                        {
                            crossSection.Parameters.Add(paramKey,paramValue);
                        }
                        
                    }
                }
                // Together with the loop's own increment this skips past the value entry, and the
                // check below stops when no value can follow.
                i++;
                if (i + 1 >= parameters.Count)
                {
                    break;
                }
            }

            return parsedParameters;
        }

        /// <summary>
        /// Acts only on a null or empty name: it appends a material called "Unknown" with id Count
        /// + 1. A non-empty name leaves the collection unchanged.
        /// </summary>
        private void AddUnknownMaterial(string materialName)
        {
            if (string.IsNullOrEmpty(materialName))
            {
                materialName = "Unknown";
                MaterialCollection.Add(new Material(MaterialCollection.Count + 1, materialName, 0,
                    MaterialType.Unknown.ToString(), default(Material.MaterialCode)));
            }
        }

        /// <summary>
        /// Makes sure the section has a material and then sets FEMSectionName, BIMSectionName and
        /// ProfileShape according to the catalog.
        /// </summary>
        private void SetSectionNames(ModelData.CrossSection crossSection,
            List<CrossSectionParameter> parsedParameters)
        {
            // Captured before any branch renames the section, so the parametric branch derives its
            // shape from the imported type name.
            var sectionType = crossSection.FEMSectionName;
            // Looks for the first Reference-typed parameter whose value is a key in the shared
            // material collection.
            var param = parsedParameters.FirstOrDefault(x =>
                x.ValueType == ParamType.Reference && MaterialCollection.FirstOrDefaultWithKey(x.Value.ToString()) != null);
            // Any existing "Material" entry is removed first so that Add receives a single new
            // material built from that parameter's value.
            if (crossSection.Material == null && param != null)
            {
                if (crossSection.Parameters.ContainsKey("Material"))
                {
                    crossSection.Parameters.Remove("Material");
                }
                crossSection.Parameters.Add("Material", new Material(999, param.Value.ToString(), 10, MaterialType.Unknown.ToString()));
            }
            
            // A section that still has no material falls back to the general-section defaults and
            // skips the catalog rules.
            if (crossSection.Material == null)
            {
                SetPropertiesForGeneralSection(crossSection);
                return;
            }

            // Example: a general-library section named "CS1" ends up with both names set to "CS1
            // (General Sections)".
            if (crossSection.FEMCatalog.Equals("EP_CssLibGeneral.EP_ProfLib_General.1"))
            {
                crossSection.FEMSectionName = crossSection.Name + " (General Sections)";
                crossSection.BIMSectionName = crossSection.FEMSectionName;
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Rolled.1"))
            {
                SetPropertiesForRolleedSection(crossSection, parsedParameters);
            }
            else if (crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Timber.1") ||
                     crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Concrete.1") || crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Geometric.1"))
            {
                SetPropertiesForParametricSection(crossSection, parsedParameters, sectionType);
            }
            else
            {
                crossSection.BIMSectionName = crossSection.FEMSectionName;
            }
        }

        /// <summary>
        /// Only the FEM type name captured in SetSectionNames is used to set the shape.
        /// </summary>
        private void SetPropertiesForParametricSection(ModelData.CrossSection crossSection,
            List<CrossSectionParameter> parsedParameters, string femSectionType)
        {
            crossSection.ProfileShape =
                femSectionType.GetProfileShapeFromFemSectionNameForConcrete();
        }

        /// <summary>
        /// Takes the FEM name from the chosen parameter's value up to the first '|', so "HEA200|X"
        /// gives "HEA200"; with no parameter, the section's Name is used and the shape is set to
        /// the cast value -1.
        /// </summary>
        private void SetPropertiesForRolleedSection(ModelData.CrossSection crossSection,
            List<CrossSectionParameter> parsedParameters)
        {
            var firstParameter = GetRolledSectionParameter(parsedParameters);
            crossSection.FEMSectionName = firstParameter==null ? crossSection.Name : firstParameter.Value.ToString().Split('|')[0];

            crossSection.ProfileShape = firstParameter != null ? firstParameter.Name.GetProfileShapeFromParamNameForSteel() : (ProfileShape)(-1);
        }

        /// <summary>
        /// Prefers the first parameter whose name contains "section" or "joist" in any case.
        /// </summary>
        private CrossSectionParameter GetRolledSectionParameter(List<CrossSectionParameter> parsedParameters)
        {
            var firstParameter = parsedParameters.FirstOrDefault(x =>
            {
                var name = x.Name.ToLowerInvariant();

                return name.Contains("section") || name.Contains("joist");
            });
            // Split always returns at least one element, so this fallback picks the last parsed
            // parameter, or null when the list is empty.
            if (firstParameter == null)
            {
                firstParameter = parsedParameters.LastOrDefault(x => x.Value.ToString().Split('|').Length > 0);

            }
            return firstParameter;
        }

        /// <summary>
        /// Used when no material could be found: it attaches a new steel material named
        /// "GeneralMaterial" with id Count + 1 to this section only, without adding it to the
        /// shared collection.
        /// </summary>
        private void SetPropertiesForGeneralSection(ModelData.CrossSection crossSection)
        {
            var material = new Material(MaterialCollection.Count + 1,
                "GeneralMaterial", 0, MaterialType.Steel.ToString());
            crossSection.Parameters.Add("Material", material);
            crossSection.FEMSectionName = crossSection.Name + " (General Sections)";
            crossSection.BIMSectionName = crossSection.FEMSectionName;
            crossSection.ProfileShape = (ProfileShape)(-1);
        }

        /// <summary>
        /// Loads one table element into the given collection; a missing element or an empty type
        /// attribute makes it return without changes.
        /// </summary>
        public void LoadData(XElement tableElement, XNamespace nameSpace,
            XContainer defTableElement, XNamespace defFileNameSpace,
            ModelData.Project project, ProjectCollectionBase<CrossSection> projectCollectionBase, DataConversionSettings convertorSettings)
        {
            // The type attribute selects the layout, so it has to carry the exact numerical table
            // name for the numerical columns to apply.
            var tableType = tableElement?.Attributes(XmlConstants.EnumTypeElement).FirstOrDefault()?.Value;

            if (string.IsNullOrEmpty(tableType))
            {
                return;
            }

            // Called without the scaffold flag, which only affects writing.
            var table = GetTable(tableType);
            if (table == null) return;

            var tableReader = convertorSettings.GetTableReader<CrossSection>(nameSpace, project, table);
            // The adjuster runs on the reader before SetContent, so whatever it changes on the
            // reader's parameter identifiers applies to the rows that are then read.
            DefinitionFileAdjuster.Instance
                .AdjustParamIdentifiers(tableReader, 
                "CrossSection.EP_CrossSection.1", tableElement, nameSpace, defTableElement, defFileNameSpace, convertorSettings.XmlConstants);
            tableReader.SetContent(
                tableElement, projectCollectionBase);
            
        }
    } 
}
