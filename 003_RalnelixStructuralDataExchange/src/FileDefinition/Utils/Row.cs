using System.Collections.Generic;
using System.Xml.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Utils
{
    /// <summary>
    /// 
    /// </summary>
    public class Row
    {
        /// <summary>
        /// 
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public List<XElement> Headers { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public List<XElement> Elements { get; set; }
    }
}
