using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Utilities
{
    public static class HtmlTransformer
    {
        /// <summary>
        /// Writes the report as a plain HTML page: settings, mappings, summary counts and log.
        /// </summary>
        public static void TransformXml(Report report, string path)
        {
            // XElement escapes its text, so names or messages containing "<" or "&" show up
            // literally.
            var body = new XElement("body",
                new XElement("h1", report.Name),
                new XElement("h2", report.ConfigurationHeader),
                Table(new[] { "", "" }, report.BasicInfo.Configurations.Select(x => new object[] { x.Name, x.Value })),
                report.MappingInfos.Select(info => new object[]
                {
                    new XElement("h2", info.Header),
                    Table(new[] { info.Source, info.Target }, info.Mappings.Select(x => new object[] { x.Source, x.Target }))
                }),
                new XElement("h2", report.SummaryHeader),
                Table(new[] { report.EntityNameHeader, report.ExportedHeader, report.FailedHeader, report.IgnoredHeader },
                    report.Summary.Items.Select(x => new object[] { x.Name, x.Success, x.Failure, x.Ignored })),
                new XElement("ul", report.Logs.Select(x => new XElement("li", new XAttribute("class", "level" + x.Criticality), x.Message))));

            var html = new XElement("html",
                new XElement("head", new XElement("meta", new XAttribute("charset", "utf-8")), new XElement("title", report.Name)),
                body);
            // WriteAllText writes UTF-8 without a BOM, which matches the charset meta, and
            // replaces any existing file.
            File.WriteAllText(path, "<!DOCTYPE html>\n" + html);
        }

        private static XElement Table(string[] headers, System.Collections.Generic.IEnumerable<object[]> rows)
        {
            return new XElement("table", new XAttribute("border", "1"),
                new XElement("tr", headers.Select(h => new XElement("th", h ?? ""))),
                rows.Select(row => new XElement("tr", row.Select(cell => new XElement("td", cell?.ToString() ?? "")))));
        }
    }
}
