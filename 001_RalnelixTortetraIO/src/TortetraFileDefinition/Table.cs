using Ralnelix.Structural.Analysis.ModelData;
using System.Collections.Generic;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// Defines a TORTETRA Engineering data table structure that groups named parameters.
    /// Used to organize and process related analysis object properties in TORTETRA XML format.
    /// </summary>
    public class Table<T> where T : ProjectObjectBase
    {
        /// <summary>Gets or sets the unique GUID identifying the container class this table belongs to.</summary>
        public string ContainerGuid { get; set; }

        /// <summary>Gets or sets the human-readable name of the container class for debugging purposes.</summary>
        public string ContainerName { get; set; }

        /// <summary>Gets or sets the name of the table section within the TORTETRA data structure.</summary>
        public string TableName { get; set; }

        /// <summary>Gets or sets the unique GUID identifying the table section within TORTETRA data files.</summary>
        public string TableGuid { get; set; }
        
        /// <summary>Gets or sets the name of the data element this table represents (e.g., "Node1").</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the ordered list of parameters that comprise this data table.</summary>
        public List<ParamDefinition<T>> Params { get; set; }

        /// <summary>
        /// Gets or sets the predicate to validate whether a project object should be included in this table's export.
        /// </summary>
        public System.Predicate<T> IsValidObject { get; set; }

        /// <summary>
        /// When true, the object's name is left out of the header written for each object of this
        /// table.
        /// </summary>
        public bool SkipNameInObjectHeader { get; set; }
    }
}
