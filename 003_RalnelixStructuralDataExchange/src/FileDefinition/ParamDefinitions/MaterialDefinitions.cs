/*
 * Converts the material tables of an XML definition file to and from the project's Material
 * collection. On load, LoadData reads the table's type identifier and GetTable(type, project)
 * matches it by substring against known identifiers, using the project's national code. The chosen
 * table's reader has its parameter identifiers aligned with a reference definition and then fills
 * the collection. On write, GetContentToWrite matches a plain material word such as "concrete" to
 * a table, filters the project's materials by their Type and passes them to a table writer. Each
 * table is rebuilt on every call from ParamDefinition entries, each pairing a getter used for
 * writing with a setter used for reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    /// <summary>
    /// Material parameter definitions and loading/writing helpers.
    /// </summary>
    /// <remarks>This class contains a variety of national-code-specific param maps and provides:
    /// - CanParse: quick predicate to check if the section is a Material definitions container
    /// - LoadData: populates project Materials collection from an XML table based on the parser settings
    /// - GetContentToWrite: builds an XML fragment for the Materials collection to be written out
    /// </remarks>
    public class MaterialDefinitions : IParamDefinition
    {
        /// <summary>
        /// Supplies the attribute name used in LoadData to find the table's type identifier. The
        /// adjuster call takes its constants from the conversion settings instead, so this field is
        /// read nowhere else.
        /// </summary>
        private readonly IXmlConstants XmlConstants;

        /// <summary>
        /// Constructor for the MaterialDefinitions class.
        /// </summary>
        /// <param name="xmlConstants">Constants used for XML parsing and element/attribute names.</param>
        public MaterialDefinitions(IXmlConstants xmlConstants)
        {
            // Stored as given. If it is null, LoadData throws only when it gets a non-null table
            // element, because only then does the null-conditional chain reach this field.
            XmlConstants = xmlConstants;
        }

        /// <summary>
        /// Checks whether the provided container name corresponds to this param definition.
        /// </summary>
        /// <param name="container">Container (section) name from the XML file.</param>
        /// <returns>True if this param definitions should parse the given container; otherwise, false.</returns>
        /// <remarks>The current implementation uses a lightweight substring check "Material" – any
        /// container that contains the word Material (case sensitive) will be considered a match.</remarks>
        public bool CanParse(string container)
        {
            // Ordinal, case-sensitive substring test. For example, "EP_Material.EP_Material.1"
            // matches but "material" does not. The container must be non-null, since Contains is
            // called on it directly.
            return container.Contains("Material");
        }

        /// <summary>
        /// Loads material data from the provided xml definition file tables into the project.
        /// </summary>
        /// <param name="tableElement">Xml element containing the table to be loaded.</param>
        /// <param name="nameSpace">Xml element's namespace to be searched for attributes/elements.</param>
        /// <param name="defTableElement">A reference definition xml element for comparison.</param>
        /// <param name="defFileNameSpace">Xml element's namespace of the reference definition.</param>
        /// <param name="project">Project instance used for generating objects.</param>
        /// <param name="converterSettings">Parser settings.</param>
        public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace,
            Project project, DataConversionSettings converterSettings)
        {
            // Loads into project.Materials. The project is dereferenced here, so it must be
            // non-null.
            LoadData(tableElement, nameSpace, defTableElement, defFileNameSpace, project, project.Materials, converterSettings);
        }

        /// <summary>
        /// Loads material data from the provided xml definition file tables into the target collection.
        /// </summary>
        /// <param name="tableElement">Xml element containing the table to be loaded.</param>
        /// <param name="nameSpace">Xml element's namespace to be searched for attributes/elements.</param>
        /// <param name="defTableElement">A reference definition xml element for comparison.</param>
        /// <param name="defFileNameSpace">Xml element's namespace of the reference definition.</param>
        /// <param name="project">Project instance used for generating objects.</param>
        /// <param name="projectCollectionBase">Collection to load material data into.</param>
        /// <param name="convertorSettings">Parser settings.</param>
        public void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement, XNamespace defFileNameSpace,
            Project project, ProjectCollectionBase<Material> projectCollectionBase, DataConversionSettings convertorSettings)
        {
            // The null-conditional chain yields null when the element is null or lacks the
            // attribute, and only the first attribute found is used. The attribute is looked up by
            // the bare name from the constants; it is not qualified with nameSpace.
            var type = tableElement?.Attributes(XmlConstants.EnumTypeElement)?.FirstOrDefault()?.Value;
            // A missing or empty type leaves the target collection untouched and reports nothing
            // to the caller.
            if (string.IsNullOrEmpty(type))
            {
                return;
            }

            // Determine the table to be used based on type value.
            var table = GetTable(type, project);

            // Unable to find a matched table and unable to load the material.
            if (table == null)
            {
                // An identifier that matches none of the patterns in GetTable, for example
                // "EP_MaterialFoo", ends here with no error and no data loaded.
                return;
            }

            // The settings decide which reader is built for the chosen table. The project is
            // passed along so the reader can create objects in it.
            var tableReader = convertorSettings.GetTableReader(nameSpace, project, table);
            // The general container identifier is the key for the adjustment in every case,
            // whatever table was chosen. This call runs before SetContent, so any identifier
            // changes it makes to the reader are in effect when the rows are read.
            DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(tableReader, "EP_Material.EP_Material.1",
                tableElement, nameSpace, defTableElement, defFileNameSpace, convertorSettings.XmlConstants);
            tableReader.SetContent(tableElement, projectCollectionBase);
        }

        /// <summary>
        /// Gets string content to be written out to the xml definition file.
        /// </summary>
        /// <param name="project">Parameters to be included in the generated xml string.</param>
        /// <param name="dataExchangeSettings">The data exchange settings used to determine national code context.</param>
        /// <param name="convertorSettings">Parser settings.</param>
        /// <param name="args">Additional parameters. args[0] is the material type for which string containing the data will be created.</param>
        /// <returns>A new XElement instance which contains the parameters to be written to an xml definition file.</returns>
        public XElement GetContentToWrite(Project project, IDataExchangeSettings dataExchangeSettings, 
            DataConversionSettings convertorSettings, params string[] args)
        {
            // Defaults to the empty string. GetTable matches none of its words for "", so a call
            // without args returns null.
            var type = "";
            if (args.Length != 0)
            {
                // Only the first argument is used and any further ones are ignored. Calling
                // without arguments gives an empty params array, which keeps the default.
                type = args[0];
            }

            // The cast to a nullable value lets the null-coalescing operator apply when the
            // settings object is null; in that case NEN is used.
            var nationalCode = (NationalCode?)dataExchangeSettings?.NationalCode ?? NationalCode.NEN;
            // The word is matched case-insensitively. For example, "Concrete" with EC_EN gives the
            // EC concrete table, including its fck(28) and fctm(28) strength parameters.
            var table = GetTable(type, nationalCode);

            // Return if no suitable table was found.
            if (table == null)
            {
                // An unknown word or a missing argument gives null rather than an empty element,
                // so callers must handle a null result.
                return null;
            }

            // Get the materials of the appropriate type from the project
            var materials = project.Materials.Where(x =>
            {
                // Project.Materials is enumerated as key/value pairs. Entries whose value is null
                // are excluded by the condition below.
                var material = x.Value;
                // The requested word is lowercased so it can be compared with the lowercased Type.
                // This happens inside the lambda, so it is recomputed for each material.
                var t = type.ToLowerInvariant();
                // A material matches when its Type, lowercased and with spaces removed, contains
                // the word. For example, Type "Reinforcement Steel" becomes "reinforcementsteel",
                // which contains "steel", so it is exported for both "steel" and
                // "reinforcementsteel". A "steel" request also takes any Type containing
                // "unknown". Because Where is deferred, this test runs only when the writer
                // enumerates the result.
                return material != null && (material.Type.ToLowerInvariant().Replace(" ", "").Contains(t) ||
                                             (type.Equals("steel", StringComparison.OrdinalIgnoreCase) && material.Type.ToLowerInvariant().Contains("unknown")));
            });

            // The settings decide which writer is built for the chosen table.
            var tableWriter = convertorSettings.GetTableWriter(table);

            // The filtered sequence is evaluated inside GetContent, so the materials present in
            // the project at that moment are the ones written.
            return tableWriter.GetContent(materials);
        }

        /// <summary>
        /// Gets the correct param map initializer method based on provided data.
        /// </summary>
        /// <param name="type">Material type of the table to be loaded.</param>
        /// <param name="nationalCode">National code of the table to be loaded.</param>
        /// <returns>The param map initializer methods.</returns>
        private Table<Material> GetTable(string type, NationalCode nationalCode)
        {
            // Each branch tests the whole word against a one-element array, ignoring case.
            // "CONCRETE" matches, "concrete c30" does not. Since these are exact comparisons, at
            // most one branch can match and their order does not change the result.
            if (new[] {"concrete"}.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return GetConcreteMaterialParamMap(nationalCode);
            }

            // Plain steel keeps the default "Steel" type argument. That value is what
            // SetSteelMaterialType stamps on materials read through this table.
            if (new[] {"steel"}.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return GetSteelMaterialParamMap(nationalCode);
            }

            // Timber ignores the national code, because the timber builder uses one fixed table.
            if (new[] {"timber"}.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return GetTimberMaterialParamMap(nationalCode);
            }

            // Masonry takes the national code but builds the same table whatever its value.
            if (new[] { "masonry" }.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return GetMasonryMaterialParamMap(nationalCode);
            }

            // Aluminium likewise builds one fixed table regardless of the national code.
            if (new[] { "aluminium" }.Contains(type, StringComparer.OrdinalIgnoreCase))
            {
                return GetAluminiumMaterialParamMap(nationalCode);
            }
            
            // Only the exact word "reinforcementsteel", with no space, selects reinforcement. It
            // reuses the steel table, with "Reinforcement Steel" as the stamped type. Any other
            // word, including null, matches nothing and returns null, since the ignore-case
            // comparer accepts null.
            return new[] {"reinforcementsteel"}.Contains(type, StringComparer.OrdinalIgnoreCase) 
                ? GetSteelMaterialParamMap(nationalCode, "Reinforcement Steel") : null;
        }
        
        /// <summary>
        /// Gets the correct param map initializer method based on provided data.
        /// </summary>
        /// <param name="type">Material type of the table to be loaded.</param>
        /// <param name="project">The project to check material types of.</param>
        /// <returns>The param map initializer methods.</returns>
        private Table<Material> GetTable(string type, Project project)
        {
            // Case-sensitive substring tests, checked in order, where the first match wins. For
            // example, "EP_MaterialBS.EP_MaterialCrtBS.1" contains "EP_MaterialCrt" and selects
            // concrete. The general identifier is tested last, so a string that also contains a
            // specific identifier gets the specific table.
            if (type.Contains("EP_MaterialSteel"))
            {
                    // Each branch converts the project's stored national code with
                    // NationalCodeDescription. The builder then picks the BS or EC table name from
                    // that code.
                    return GetSteelMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode));
            }
            if (type.Contains("EP_MaterialCrt"))
            {
                    // Concrete throws ArgumentOutOfRangeException from its switch for any
                    // converted national code it does not list. A load can therefore fail here
                    // rather than return null.
                    return GetConcreteMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode));
            }
            if (type.Contains("EP_MaterialTimber"))
            {
                    // Timber receives the code but builds the same table whatever its value.
                    return GetTimberMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode));
            }
            if (type.Contains("EP_MaterialRf"))
            {
                    // Loaded reinforcement materials get the Type "Reinforcement steel".
                    // GetMaterialType and the export filter both compare lowercased text with
                    // spaces removed, so this spelling and "Reinforcement Steel" behave the same.
                    return GetSteelMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode), "Reinforcement steel");
            }
            // The full masonry identifier, including its middle segment, must appear. This is the
            // same string the masonry builder uses as its TableName.
            if (type.Contains("EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1"))
            {
                return GetMasonryMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode));
            }
            // Matches the aluminium identifier exactly as spelled in the aluminium builder's
            // TableName, so the two strings must change together.
            if (type.Contains("EP_MaterialEC.EP_MaterialAluminiun_EN.1"))
            {
                return GetAluminiumMaterialParamMap(NationalCodeDescription.GetNationalCode(project.NationalCode));
            }
            // Fallback for the general table. That table has no national-code variants and stamps
            // the Type "Unknown".
            if (type.Contains("EP_Material.EP_Material.1"))
            {
                return GetGeneralMaterialParamMap();
            }

            // A null result makes LoadData return without loading anything.
            return null;
        }
        
        /// <summary>
        /// Gets the steel material parameter definition table.
        /// </summary>
        /// <param name="nationalCode">National code of the project.</param>
        /// <param name="type">Type of steel material, e.g. "Steel" or "Reinforcement Steel".</param>
        /// <returns>The steel material parameter definition table.</returns>
        private Table<Material> GetSteelMaterialParamMap(NationalCode nationalCode, string type = "Steel")
        {
            // BS selects the BS steel table. Both other branches give the EC table name, so NEN,
            // IBC and every other code read and write through the EC layout.
            var tableName = nationalCode == NationalCode.BS
                ? "EP_MaterialBS.EP_MaterialSteelBS.1"
                : nationalCode == NationalCode.EC_EN || nationalCode == NationalCode.EC_ENV ? "EP_MaterialEC.EP_MaterialSteelEC.1" 
                : "EP_MaterialEC.EP_MaterialSteelEC.1";
            // The GUID is chosen by the same rule as the table name, so the name and GUID stay
            // paired for each code.
            var tableGuid = nationalCode == NationalCode.BS
                ? "6B3FDBA9-5B63-435A-B4BF-931034DA27F4"
                : nationalCode == NationalCode.EC_EN || nationalCode == NationalCode.EC_ENV
                    ? "18B6AE64-755E-4903-8ADD-B0E518C016FD"
                    : "18B6AE64-755E-4903-8ADD-B0E518C016FD";
            return new Table<Material>
            {
                TableName = tableName,
                TableGuid = tableGuid,
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name, SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType, (proj, pObj, val) => SetSteelMaterialType(pObj, val, type)),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion, (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass, (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(5, "E Modulus", ParamType.Real, pObj => pObj?.EModulus, (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "Poisson coeff", ParamType.Real, pObj => pObj?.PoissonCoeff, (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(8, "G Modulus", ParamType.Real, pObj => pObj?.GModulus, (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(9, "Log. decrement", ParamType.Real, pObj => pObj?.LogDecrement, (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(11, "Thermal Expansion (for fire resistance)", ParamType.Real, pObj => pObj?.ThermalExpansionForFireResistance, (proj, pObj, val) => pObj.ThermalExpansionForFireResistance = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(12, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat, (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(13, "Thermal Conductivity", ParamType.Real, pObj => pObj?.ThermalConductivity, (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(15, "Ultimate Strength", ParamType.Real, pObj => pObj?.UltimateStrength, (proj, pObj, val) => pObj.UltimateStrength = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(16, "Yield Strength", ParamType.Real, pObj => pObj?.YieldStrength, (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val)),
                }
            };
        }

        /// <summary>
        /// Gets the concrete material parameter definition table.
        /// </summary>
        /// <param name="nationalCode">National code of the project.</param>
        /// <returns>The concrete material parameter definition table.</returns>
        private Table<Material> GetConcreteMaterialParamMap(NationalCode nationalCode)
        {
            // BS selects the BS concrete table. Every other code, EC or not, gets the EC_EN table
            // name.
            var tableName = nationalCode == NationalCode.BS
                ? "EP_MaterialBS.EP_MaterialCrtBS.1"
                : nationalCode == NationalCode.EC_EN || nationalCode == NationalCode.EC_ENV ? "EP_MaterialEC.EP_MaterialCrtEC_EN.1" 
                : "EP_MaterialEC.EP_MaterialCrtEC_EN.1";
            // The GUID follows the same rule as the table name above.
            var tableGuid = nationalCode == NationalCode.BS
                ? "FED5A379-6A76-4DB5-8ACA-631951C4A4D2"
                : nationalCode == NationalCode.EC_EN || nationalCode == NationalCode.EC_ENV
                    ? "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D"
                    : "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D";

            // Table to be returned with common parameters added
            var table = new Table<Material>
            {
                TableName = tableName,
                TableGuid = tableGuid,
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name,
                        SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType,
                        (proj, pObj, val) => SetMaterialType(pObj, "Concrete")),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion,
                        (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass,
                        (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "E Modulus", ParamType.Real, pObj => pObj?.EModulus,
                        (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Poisson coeff.", ParamType.Real, pObj => pObj?.PoissonCoeff,
                        (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(8, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(9, "G Modulus", ParamType.Real, pObj => pObj?.GModulus,
                        (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Log. decrement (non-uniform damping only)", ParamType.Real,
                        pObj => pObj?.LogDecrement, (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(11, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(12, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat,
                        (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(13, "Thermal conductivity", ParamType.Real,
                        pObj => pObj?.ThermalConductivity,
                        (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                }
            };

            // Strength parameters are added per national code. For every code, the compressive
            // strength is stored in YieldStrength, and the tensile strength, where present, in
            // UltimateStrength.
            switch (nationalCode)
            {
                // These 2 tables have the same parameters
                case NationalCode.EC_EN:
                // The two EC codes share one parameter layout, so the case labels fall through to
                // a single block.
                case NationalCode.EC_ENV:
                    // Compressive strength fck(28) is mapped to YieldStrength under identifier 14.
                    table.Params.Add(new ParamDefinition<Material>(14, "Characteristic compressive cylinder strength fck(28)",
                        ParamType.Real, pObj => pObj?.YieldStrength,
                        (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val)));
                    // Mean tensile strength fctm(28) is mapped to UltimateStrength under
                    // identifier 15.
                    table.Params.Add(new ParamDefinition<Material>(15, "Mean tensile strength fctm(28)", ParamType.Real,
                        pObj => pObj?.UltimateStrength, (proj, pObj, val) => pObj.UltimateStrength = Convert.ToDouble(val)));
                    break;

                // NEN has the same two identifiers as EC, under its own parameter names.
                case NationalCode.NEN:
                    table.Params.Add(new ParamDefinition<Material>(14, "Design compression strength (f'b)", ParamType.Real,
                        pObj => pObj?.YieldStrength, (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val)));
                    table.Params.Add(new ParamDefinition<Material>(15, "Mean tensile strength (fbm)", ParamType.Real,
                        pObj => pObj?.UltimateStrength, (proj, pObj, val) => pObj.UltimateStrength = Convert.ToDouble(val)));
                    break;

                // BS adds only the compressive strength, so UltimateStrength is neither written
                // nor read for BS concrete.
                case NationalCode.BS:
                    table.Params.Add(new ParamDefinition<Material>(14, "Compressive strength (Cs)", ParamType.Real,
                        pObj => pObj?.YieldStrength, (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val)));
                    break;

                // IBC and IBC_Metric uses the same parameters
                case NationalCode.IBC:
                // Both IBC variants add only a compressive strength. The trailing space in the
                // parameter name is part of the name as given.
                case NationalCode.IBC_Metric:
                    table.Params.Add(new ParamDefinition<Material>(14, "Specified compressive strength fc' ", ParamType.Real,
                        pObj => pObj?.YieldStrength, (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val)));
                    break;
                
                default: 
                    // Any national code not listed above throws, on load and on write alike.
                    // Adding a code to the enum therefore needs a case here.
                    throw new ArgumentOutOfRangeException(nameof(nationalCode), nationalCode, null);
            }

            // The returned table has the twelve common parameters plus one or two strength
            // entries, depending on the code.
            return table;
        }

        /// <summary>
        /// Gets the timber material parameter definition table.
        /// </summary>
        /// <param name="nationalCode">National code of the project.</param>
        /// <returns>The timber material parameter definition table.</returns>
        private Table<Material> GetTimberMaterialParamMap(NationalCode nationalCode)
        {

            // The nationalCode argument is not used, so every code gets the same EC timber table
            // and GUID. Bending strength fm,k is stored in YieldStrength under identifier 13.
            return new Table<Material> 
            {
                TableName = "EP_MaterialEC.EP_MaterialTimberEC.1",
                TableGuid = "2ED938E6-2F80-46F5-A0F1-7CAFD9E67224",
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name, SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType, 
                        (proj, pObj, val) => SetMaterialType(pObj, "Timber")),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion,
                        (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass,
                        (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(5, "E Modulus", ParamType.Real, pObj => pObj?.EModulus,
                        (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "Poisson coeff", ParamType.Real, pObj => pObj?.PoissonCoeff,
                        (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(8, "G Modulus", ParamType.Real, pObj => pObj?.GModulus,
                        (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(9, "Log. decrement", ParamType.Real, pObj => pObj?.LogDecrement,
                        (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(11, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat,
                        (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(12, "Thermal conductivity", ParamType.Real,
                        pObj => pObj?.ThermalConductivity,
                        (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(13, "Bending (fm,k)", ParamType.Real, pObj => pObj?.YieldStrength,
                        (proj, pObj, val) => pObj.YieldStrength = Convert.ToDouble(val))
                }
            };
        }

        /// <summary>
        /// Builds the masonry table, which has the common parameters only and no strength entry.
        /// The nationalCode argument is not used.
        /// </summary>
        private Table<Material> GetMasonryMaterialParamMap(NationalCode nationalCode)
        {   // EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1
            // The TableName equals the identifier that GetTable(type, project) tests for, so
            // loading and writing address the same table.
            return new Table<Material>
            {
                TableName = "EP_MaterialEC.10.00.EP_MaterialMasonry_EN.1",
                TableGuid = "51DEFAB5-F77F-4512-AA7E-CB49F7712893",
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name, SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType, 
                        (proj, pObj, val) => SetMaterialType(pObj, "Masonry")),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion,
                        (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass,
                        (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(5, "E Modulus", ParamType.Real, pObj => pObj?.EModulus,
                        (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "Poisson coeff", ParamType.Real, pObj => pObj?.PoissonCoeff,
                        (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(8, "G Modulus", ParamType.Real, pObj => pObj?.GModulus,
                        (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(9, "Log. decrement", ParamType.Real, pObj => pObj?.LogDecrement,
                        (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(11, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat,
                        (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(12, "Thermal conductivity", ParamType.Real,
                        pObj => pObj?.ThermalConductivity,
                        (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                }
            };
        }

        /// <summary>
        /// Builds the aluminium table with the common parameters and no strength entry. The
        /// nationalCode argument is not used.
        /// </summary>
        private Table<Material> GetAluminiumMaterialParamMap(NationalCode nationalCode)
        {   // EP_MaterialEC.EP_MaterialAluminiun_EN.1
            // Read materials are stamped with the Type "Aluminium". GetMaterialType has no
            // aluminium case, so these materials are written with the type text "Steel".
            return new Table<Material>
            {
                TableName = "EP_MaterialEC.EP_MaterialAluminiun_EN.1",
                TableGuid = "51DEFAB5-F77F-4512-AA7E-CB49F7712893",
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name, SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType,
                        (proj, pObj, val) => SetMaterialType(pObj, "Aluminium")),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion,
                        (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass,
                        (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(5, "E Modulus", ParamType.Real, pObj => pObj?.EModulus,
                        (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "Poisson coeff", ParamType.Real, pObj => pObj?.PoissonCoeff,
                        (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(8, "G Modulus", ParamType.Real, pObj => pObj?.GModulus,
                        (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(9, "Log. decrement", ParamType.Real, pObj => pObj?.LogDecrement,
                        (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(11, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat,
                        (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(12, "Thermal conductivity", ParamType.Real,
                        pObj => pObj?.ThermalConductivity,
                        (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                }
            };
        }

        /// <summary>
        /// Builds the general-material table, which is chosen on load when only the container
        /// identifier "EP_Material.EP_Material.1" matches. It takes no national code.
        /// </summary>
        private Table<Material> GetGeneralMaterialParamMap()
        {
            // Parameter identifiers follow the concrete layout, with E Modulus at 6. Materials
            // read through this table get the Type "Unknown", which the "steel" export filter
            // later includes through its "unknown" test.
            return new Table<Material>
            {
                TableName = "EP_Material.EP_Material.1",
                TableGuid = "BAFFCB08-62D2-4419-AF6A-29B8071F6F2D",
                Name = "Materials",
                ContainerGuid = "{77705284-EEB9-11D4-B450-00104BC3B531}",
                ContainerName = "EP_Material.EP_Material.1",
                SkipNameInObjectHeader = true,
                Params = new List<ParamDefinition<Material>>
                {
                    new ParamDefinition<Material>(0, "Name", ParamType.String, pObj => pObj?.Name, SetMaterialName),
                    new ParamDefinition<Material>(2, "Material type", ParamType.String, GetMaterialType, 
                        (proj, pObj, val) => SetMaterialType(pObj, "Unknown")),
                    new ParamDefinition<Material>(3, "Thermal expansion", ParamType.Real, pObj => pObj?.ThermalExpansion,
                        (proj, pObj, val) => pObj.ThermalExpansion = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(4, "Unit mass", ParamType.Real, pObj => pObj?.UnitMass,
                        (proj, pObj, val) => pObj.UnitMass = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(6, "E Modulus", ParamType.Real, pObj => pObj?.EModulus,
                        (proj, pObj, val) => pObj.EModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(7, "Poisson coeff", ParamType.Real, pObj => pObj?.PoissonCoeff,
                        (proj, pObj, val) => pObj.PoissonCoeff = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(8, "Independent G Modulus", ParamType.String, pObj => 0),
                    new ParamDefinition<Material>(9, "G Modulus", ParamType.Real, pObj => pObj?.GModulus,
                        (proj, pObj, val) => pObj.GModulus = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(10, "Log. decrement", ParamType.Real, pObj => pObj?.LogDecrement,
                        (proj, pObj, val) => pObj.LogDecrement = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(11, "Colour", ParamType.Integer, pObj => 1),
                    new ParamDefinition<Material>(12, "Specific heat", ParamType.Real, pObj => pObj?.SpecificHeat,
                        (proj, pObj, val) => pObj.SpecificHeat = Convert.ToDouble(val)),
                    new ParamDefinition<Material>(13, "Thermal conductivity", ParamType.Real,
                        pObj => pObj?.ThermalConductivity, (proj, pObj, val) => pObj.ThermalConductivity = Convert.ToDouble(val)),
                }
            };
        }

        /// <summary>
        /// The checks run in order. Concrete and steel are tested on Type; then a Name of "unknown"
        /// gives "General material"; then timber and reinforcement are tested on Type. Anything
        /// else, including masonry and aluminium, falls through to "Steel". For example, Type
        /// "Timber" with Name "Unknown" gives "General material", and Type "Reinforcement Steel"
        /// gives "Reinforcement steel". Unlike the other getters, this one dereferences pObj
        /// directly, so the material, its Type and its Name must be non-null.
        /// </summary>
        private static string GetMaterialType(Material pObj)
        {
            if (pObj.Type.ToLowerInvariant().Equals("concrete")) return "Concrete";
            if (pObj.Type.ToLowerInvariant().Equals("steel")) return "Steel";
            if (pObj.Name.ToLowerInvariant().Equals("unknown")) return "General material";
            if (pObj.Type.ToLowerInvariant().Equals("timber")) return "Timber";
            if (pObj.Type.ToLowerInvariant().Replace(" ", "").Equals("reinforcementsteel")) return "Reinforcement steel";
            
            return "Steel";
        }

        /// <summary>
        /// Ignores a null material. The value read from the file is not passed in, so the fixed
        /// type given by each table wins.
        /// </summary>
        private static void SetMaterialType(Material pObj, string type)
        {
            if (pObj != null)
            {
               pObj.Type = type;
            }
        }

        /// <summary>
        /// The read value is only checked for null and its content is discarded. A material whose
        /// Name equals "Unknown", ignoring case, becomes "General material"; any other material
        /// gets steelType. For example, Name "S235" in the reinforcement table gets "Reinforcement
        /// Steel" or "Reinforcement steel", depending on which GetTable chose it. Name must already
        /// be non-null when this runs.
        /// </summary>
        private static void SetSteelMaterialType(Material pObj, object type, string steelType)
        {
            if (pObj != null && (type != null))
            {
                pObj.Type = pObj.Name.Equals("Unknown", StringComparison.OrdinalIgnoreCase) ? "General material" : steelType;
            }
        }

        /// <summary>
        /// Stores the read value's text verbatim. A null material is ignored, but a null value
        /// throws because ToString is called on it.
        /// </summary>
        private static void SetMaterialName(Project proj, Material pObj, object val)
        {
            if (pObj != null)
            {
                pObj.Name = val.ToString();
            }
        }
    }
}
