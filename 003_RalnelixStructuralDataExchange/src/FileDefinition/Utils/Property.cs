using System.Collections.Generic;
using System.Xml.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// 
    /// </summary>
    public class Property
    {
        /// <summary>
        /// 
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public List<List<XElement>> Elements { get; set; }
    }
}
