/*
 * Turns an XML table into Row objects: each namespaced "row" descendant becomes a Row holding its
 * numeric id, its child elements, and the children of the first "h" descendant as headers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    public class XmlHelpers
    {
        internal static List<Row> GetRows(XElement element, XNamespace nameSpace)
        {
            var rows = element.Descendants(nameSpace + "row").ToList();
            // Only the first "h" element counts; with none, each row gets an empty header list.
            var headers = element.Descendants(nameSpace + "h").FirstOrDefault()?.Elements();

            return rows.Select(row =>
                    new Row
                    {
                        Id = int.Parse(row.Attributes("id").FirstOrDefault()?.Value ?? "0"),
                        Headers = headers?.ToList() ?? new List<XElement>(),
                        Elements = row.Elements().ToList()
                    })
                .ToList();
        }
    }

    public class Row
    {
        public int Id { get; set; }
        public List<XElement> Headers { get; set; }
        public List<XElement> Elements { get; set; }
    }
}
