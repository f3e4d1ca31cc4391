/*
 * Describes one table parameter: its numeric id, which names the p element, a header name written
 * as "h", a value type, a getter used when writing and a setter used when reading.
 */
using System;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Structural.Analysis.ModelData;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    public class ParamDefinition<T> where T:ProjectObjectBase
    {
        public int ParamId { get; set; }
        public string ParamName { get; set; }
        public ParamType ParamType { get; set; }
        public Func<T,dynamic> ParamPropertyGet { get; set; }
        public Action<Project,T, dynamic> ParamPropertySet { get; set; }

        /// <summary>
        /// With propertySet left null the reader still converts the value, then discards it,
        /// because SetParam invokes the setter through ?.
        /// </summary>
        public ParamDefinition(int id, string name, ParamType paramType, Func<T, dynamic> property, Action<Project, T, dynamic> propertySet=null)
        {
            ParamId = id;
            ParamName = name;
            ParamType = paramType;
            ParamPropertyGet = property;
            ParamPropertySet = propertySet;
        }
    }
}
