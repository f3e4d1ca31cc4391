/*
 * Holds one object read from XML as an id, a name and a list of named properties, each property
 * being a list of element lists, and offers typed getters over them. Every getter finds the first
 * property whose name matches case-insensitively and reads value attributes, using the attribute
 * names from the constants passed to the constructor. Single-value getters look only at the first
 * element of the first list and fall back to an empty string or zero. The GetAll getters return
 * one array per inner list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.Exceptions;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// Object from Xml
    /// </summary>
    public class XmlObject
    {
        /// <summary>
        /// 
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public List<Property> Properties { get; set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="xmlConstants"></param>
        public XmlObject(IXmlConstants xmlConstants)
        {
            // Properties starts empty so the getters can search it before anything is added.
            Properties = new List<Property>();
            XmlConstants = xmlConstants;
        }

        /// <summary>
        /// 
        /// </summary>
        private IXmlConstants XmlConstants { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetString(string name)
        {
            var val = FirstOrDefaultValue(name);

            // A missing property, element or value attribute gives an empty string.
            return val?.Value ?? "";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetReferenceName(string name)
        {
            // The name comes from the reference-name attribute rather than the value attribute,
            // the same attribute WriteParam uses for references.
            var val = FirstOrDefaultName(name);

            return val?.Value ?? "";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetInteger(string name)
        {
            var val = FirstOrDefaultValue(name);

            // A missing value gives 0, but a value that is present and not an integer makes
            // int.Parse throw FormatException; parsing follows the current culture.
            return int.Parse(val?.Value ?? "0");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public double GetDouble(string name)
        {
            var val = FirstOrDefaultValue(name);
            // double.Parse uses the invariant culture, so a dot is the decimal separator whatever
            // the machine culture. A missing value gives 0.
            return double.Parse(val?.Value ?? "0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<int[]> GetAllIntegers(string name)
        {
            // Example: inner lists with values "1", "x", "3" and with "4" give [1, 3] and [4].
            // Values that do not parse are dropped, so an array can be shorter than its list.
            // First() needs every element to carry a value attribute.
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Elements;
            var retList = new List<int[]>();
            val?.ForEach(x =>
            {
                var intList = new List<int>();
                x.ForEach(e =>
                {
                    if (int.TryParse(e.Attributes(XmlConstants.ValueElement).First()?.Value, out var num))
                    {
                        intList.Add(num);
                    }
                });

                retList.Add(intList.ToArray());
            });

            return retList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<double[]> GetAllDoubles(string name)
        {
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Elements;
            var retList = new List<double[]>();
            val?.ForEach(x =>
            {
                var intList = new List<double>();
                x.ForEach(e =>
                {
                    // Float and AllowThousands with the invariant culture accept forms such as
                    // "1,234.5" (1234.5) and "2e3" (2000); text that still fails is skipped.
                    if (double.TryParse(e.Attributes(XmlConstants.ValueElement).First()?.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var num))
                    {
                        intList.Add(num);
                    }
                });

                retList.Add(intList.ToArray());
            });

            return retList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<string[]> GetAllStrings(string name)
        {
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Elements;
            var retList = new List<string[]>();
            val?.ForEach(x =>
            {
                var intList = new List<string>();
                x.ForEach(e =>
                {
                    // Unlike the numeric getters, every element adds one entry, so each array
                    // matches its list's length.
                    var num = e.Attributes(XmlConstants.ValueElement).First();
                    intList.Add(num?.Value ?? "");
                });

                retList.Add(intList.ToArray());
            });

            return retList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<double> GetFirstDoubles(string name)
        {
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Elements;
            var retList = new List<double>();
            val?.ForEach(x =>
            {
                // Only the first element of each inner list counts. An empty list, a missing value
                // attribute or unparsable text adds nothing, so the result can have fewer entries
                // than there are lists.
                var o = x.FirstOrDefault()?.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value;
                if (double.TryParse(o, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double num))
                {
                    retList.Add(num);
                }
            });

            return retList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public XElement GetElement(string name)
        {
            // Returns the first element of the first list, or null when the property or its lists
            // are missing or empty.
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?.Elements?.FirstOrDefault()
                ?.FirstOrDefault();
            return val;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IEnumerable<XElement> GetAllElements(string name)
        {
            // Returns a copy of the first inner list only, or null when the property is missing or
            // has no lists; later lists are ignored.
            var val = Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?.Elements.FirstOrDefault();
            return val?.ToList();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private XAttribute FirstOrDefaultValue(string name)
        {
            // Shared lookup for GetString, GetInteger and GetDouble, giving null at any missing
            // step.
            return Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?.Elements?.FirstOrDefault()
                ?.FirstOrDefault()
                ?.Attributes(XmlConstants.ValueElement).FirstOrDefault();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private XAttribute FirstOrDefaultName(string name)
        {
            return Properties.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?.Elements?.FirstOrDefault()
                ?.FirstOrDefault()
                ?.Attributes(XmlConstants.ReferenceNameElement).FirstOrDefault();
        }
    }
}
