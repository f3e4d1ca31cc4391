using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// Reads the rows of a sub-table element.
    /// </summary>
    public static class XmlHelpers
    {
        public static List<Row> GetRows(XElement element, XNamespace nameSpace, IXmlConstants xmlConstants)
        {
            var rows = element.Descendants(nameSpace + xmlConstants.RowElement).ToList();
            // Only the first header element anywhere below element is used, so every row gets the
            // same headers, or an empty list if none exists.
            var headers = element.Descendants(nameSpace + xmlConstants.HeaderElement).FirstOrDefault()?.Elements();

            return rows.Select(row =>
                    new Row
                    {
                        Id = int.Parse(row.Attributes(xmlConstants.IdElement).FirstOrDefault()?.Value ?? "0"),
                        Headers = headers?.ToList() ?? new List<XElement>(),
                        Elements = row.Elements().ToList()
                    })
                .ToList();
        }

        /// <summary>
        /// One object per direct row of element; each expected header becomes a property holding the
        /// row's cells at the header's column numbers.
        /// </summary>
        public static List<XmlObject> GetRowObjects(XElement element, XNamespace nameSpace,
            Dictionary<string, int[]> expectedHeaders, IXmlConstants xmlConstants)
        {
            return element.Elements(nameSpace + xmlConstants.RowElement).Select(row =>
            {
                var xmlObject = new XmlObject(xmlConstants)
                {
                    Id = int.Parse(row.Attributes(xmlConstants.IdElement).FirstOrDefault()?.Value ?? "0"),
                    Name = row.Attributes(xmlConstants.NameElement).FirstOrDefault()?.Value ?? ""
                };
                foreach (var expectedHeader in expectedHeaders)
                {
                    xmlObject.Properties.Add(new Property
                    {
                        Name = expectedHeader.Key,
                        Elements = expectedHeader.Value
                            .Select(x => row.Elements(nameSpace + $"{xmlConstants.ParamElement}{x}").ToList())
                            .ToList()
                    });
                }

                return xmlObject;
            }).ToList();
        }
    }
}
