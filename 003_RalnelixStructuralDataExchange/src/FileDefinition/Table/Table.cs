using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using System.Collections.Generic;
using System.Xml.Linq;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    /// <summary>
    /// Describes how one object type is laid out in the exchange file: its container, table
    /// identity and ordered params.
    /// </summary>
    public class Table<T> where T : ProjectObjectBase
    {
        /// <summary>
        /// By default Name tag is written into Object header but there are exceptions like tables and param maps with missing tags 
        /// so this property is used to idetify these exceptions
        /// </summary>
        public bool SkipNameInObjectHeader { get; set; }

        public string ContainerGuid { get; set; }
        
        public string ContainerName { get; set; }

        public string TableName { get; set; }

        public string TableGuid { get; set; }

        public string Name { get; set; }

        public List<ParamDefinition<T>> Params { get; set; }

        /// <summary>
        /// Used on file output. Defines criteria to check validity of an object.
        /// </summary>
        public System.Predicate<T> IsValidObject { get; set; }

        /// <summary>
        /// Called after object is successfully read and created
        /// </summary>
        public System.Action<Project, T, XElement> ObjectCreated { get; set; }

        /// <summary>
        /// Factory for new objects on read; may be left unset, as in the support tables.
        /// </summary>
        public System.Func<T> CreateInstance { get; set; }

    }
}
