/*
 * Describes one column of an exchange table for objects of type T: a numeric id, a display name, a
 * value type, a getter that extracts the value from an object, and an optional setter that applies
 * a read value to the object, with the project passed in.
 */
using System;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses
{
    public class ParamDefinition<T> where T : ProjectObjectBase
    {
        public int ParamId { get; set; }

        public string ParamName { get; set; }

        public ParamType ParamType { get; set; }

        public Func<T, object> ParamPropertyGet { get; set; }

        public Action<Project, T, object> ParamPropertySet { get; set; }

        /// <summary>
        /// When propertySet is omitted it stays null, and TableReader.SetParam then applies nothing
        /// for this param on read.
        /// </summary>
        public ParamDefinition(int id, string name, ParamType paramType, Func<T, object> property, Action<Project, T, object> propertySet = null)
        {
            ParamId = id;
            ParamName = name;
            ParamType = paramType;
            ParamPropertyGet = property;
            ParamPropertySet = propertySet;
        }
    }
}
