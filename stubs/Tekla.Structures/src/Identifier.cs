// Stand-in for the CAD host's Open API: Tekla.Structures.Identifier (the numeric and GUID identity of a model object).
using System;

namespace Tekla.Structures
{
    public class Identifier
    {
        public Identifier()
        {
        }

        internal Identifier(int id, Guid guid)
        {
            ID = id;
            GUID = guid;
        }

        /// <summary>Session-wide number given by Insert; 0 for an object not in the model.</summary>
        public int ID { get; set; }

        /// <summary>Permanent identity given by Insert.</summary>
        public Guid GUID { get; set; }
    }
}
