/*
 * Holds one section read from the Tortetra profile library, with its parameters keyed by name.
 */
using System.Collections.Generic;

namespace Ralnelix.Tek.Mapper.Databases
{
    public class TORTETRASection
    {
        public string Country { get; set; }
        public long Catalog { get; set; }
        public string SectionName { get; set; }
        public string SectionType { get; set; }

        public Dictionary<string, double> Parameter { get; set; }
    }
}
