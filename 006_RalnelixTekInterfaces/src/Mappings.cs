using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// Reads and writes the attributes of the mapping elements. A missing attribute reads as ""
    /// (or 0); numbers are written in the invariant culture.
    /// </summary>
    internal static class MappingXml
    {
        public static string Text(XElement element, string name) => element.Attribute(name)?.Value ?? "";

        public static long Long(XElement element, string name) =>
            long.TryParse(Text(element, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

        public static double Double(XElement element, string name) =>
            double.TryParse(Text(element, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;

        public static XAttribute Attribute(string name, object value) =>
            new XAttribute(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
    }

    /// <summary>
    /// A CAD material and the analysis material it maps to, for one national code. One
    /// &lt;MaterialMapping/&gt; element, each property an attribute; MappingSource is the file's.
    /// </summary>
    public class MaterialMapping
    {
        public string TeklaMaterial { get; set; }
        public string SeptMaterial { get; set; }
        public string MaterialCategory { get; set; }
        public string NationalCode { get; set; }
        public MappingSource MappingSource { get; set; }

        public static MaterialMapping GetMapping(XElement element, MappingSource source)
        {
            return new MaterialMapping
            {
                TeklaMaterial = MappingXml.Text(element, nameof(TeklaMaterial)),
                SeptMaterial = MappingXml.Text(element, nameof(SeptMaterial)),
                MaterialCategory = MappingXml.Text(element, nameof(MaterialCategory)),
                NationalCode = MappingXml.Text(element, nameof(NationalCode)),
                MappingSource = source
            };
        }

        public XElement GetXElement()
        {
            return new XElement(nameof(MaterialMapping),
                MappingXml.Attribute(nameof(TeklaMaterial), TeklaMaterial),
                MappingXml.Attribute(nameof(SeptMaterial), SeptMaterial),
                MappingXml.Attribute(nameof(MaterialCategory), MaterialCategory),
                MappingXml.Attribute(nameof(NationalCode), NationalCode));
        }
    }

    /// <summary>
    /// A CAD profile and the analysis catalogue section it maps to. One &lt;CrossSectionMapping/&gt;
    /// element, each property an attribute; MappingSource is the file's.
    /// </summary>
    public class CrossSectionMapping
    {
        public string TeklaSectionName { get; set; }
        public string SeptSectionName { get; set; }
        public long SeptCatalogId { get; set; }
        public string SeptCatalogName { get; set; }
        public string SectionType { get; set; }
        public MappingSource MappingSource { get; set; }

        public static CrossSectionMapping GetMapping(XElement element, MappingSource source)
        {
            return new CrossSectionMapping
            {
                TeklaSectionName = MappingXml.Text(element, nameof(TeklaSectionName)),
                SeptSectionName = MappingXml.Text(element, nameof(SeptSectionName)),
                SeptCatalogId = MappingXml.Long(element, nameof(SeptCatalogId)),
                SeptCatalogName = MappingXml.Text(element, nameof(SeptCatalogName)),
                SectionType = MappingXml.Text(element, nameof(SectionType)),
                MappingSource = source
            };
        }

        public XElement GetXElement()
        {
            return new XElement(nameof(CrossSectionMapping),
                MappingXml.Attribute(nameof(TeklaSectionName), TeklaSectionName),
                MappingXml.Attribute(nameof(SeptSectionName), SeptSectionName),
                MappingXml.Attribute(nameof(SeptCatalogId), SeptCatalogId),
                MappingXml.Attribute(nameof(SeptCatalogName), SeptCatalogName),
                MappingXml.Attribute(nameof(SectionType), SectionType));
        }
    }

    /// <summary>
    /// A row of the section-family table: a CAD profile family, the analysis family and its
    /// catalogue id.
    /// </summary>
    public class CrossSectionFamilyMapping
    {
        public string TeklaSectionType { get; set; }
        public string SeptSectionType { get; set; }
        public long CatalogId { get; set; }
    }

    /// <summary>
    /// One parameter of a parametric profile: the CAD parameter, the analysis parameter and a
    /// fixed value (used when the analysis parameter is "Custom").
    /// </summary>
    public class ParameterMap
    {
        public ParameterMap()
        {
        }

        public ParameterMap(string teklaParameter, string tortetraParameter)
        {
            TeklaParameter = teklaParameter;
            TortetraParameter = tortetraParameter;
        }

        public ParameterMap(string teklaParameter, string tortetraParameter, double value) : this(teklaParameter, tortetraParameter)
        {
            Value = value;
        }

        public string TeklaParameter { get; set; }
        public string TortetraParameter { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// A CAD parametric profile, the analysis profile (Profile: the ProfileShape name) and the
    /// mapping of their parameters. One &lt;ParameterMapping/&gt; element with an attribute per
    /// property and one &lt;ParameterMap/&gt; child per parameter.
    /// </summary>
    public class ParameterMapping
    {
        public string TeklaProfile { get; set; }
        public string SeptProfile { get; set; }
        public string Profile { get; set; }
        public List<ParameterMap> Mappings { get; set; } = new List<ParameterMap>();
        public MappingSource MappingSource { get; set; }

        public static ParameterMapping GetMapping(XElement element, MappingSource source)
        {
            return new ParameterMapping
            {
                TeklaProfile = MappingXml.Text(element, nameof(TeklaProfile)),
                SeptProfile = MappingXml.Text(element, nameof(SeptProfile)),
                Profile = MappingXml.Text(element, nameof(Profile)),
                Mappings = element.Elements(nameof(ParameterMap)).Select(x => new ParameterMap(
                    MappingXml.Text(x, nameof(ParameterMap.TeklaParameter)),
                    MappingXml.Text(x, nameof(ParameterMap.TortetraParameter)),
                    MappingXml.Double(x, nameof(ParameterMap.Value)))).ToList(),
                MappingSource = source
            };
        }

        public XElement GetXElement()
        {
            return new XElement(nameof(ParameterMapping),
                MappingXml.Attribute(nameof(TeklaProfile), TeklaProfile),
                MappingXml.Attribute(nameof(SeptProfile), SeptProfile),
                MappingXml.Attribute(nameof(Profile), Profile),
                Mappings.Select(x => new XElement(nameof(ParameterMap),
                    MappingXml.Attribute(nameof(ParameterMap.TeklaParameter), x.TeklaParameter),
                    MappingXml.Attribute(nameof(ParameterMap.TortetraParameter), x.TortetraParameter),
                    MappingXml.Attribute(nameof(ParameterMap.Value), x.Value))));
        }
    }

    /// <summary>
    /// A material mapping used in an exchange, as listed in the report.
    /// </summary>
    public class MaterialMap
    {
        public string TeklaMaterial { get; set; }
        public string TortetraMaterial { get; set; }
    }

    /// <summary>
    /// A section mapping used in an exchange, as listed in the report.
    /// </summary>
    public class SectionMap
    {
        public string TeklaSectionName { get; set; }
        public string TortetraSectionName { get; set; }
    }
}
