/*
 * Wraps single named values, each tagged with a value type, and gathers them in a Hashtable keyed
 * by name. Each Add overload builds a ModelDataParameter whose Id is the table's Count before
 * insertion, then stores it under its name.
 */
using Ralnelix.Structural.ModelData.Enums;
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Ralnelix.Structural.ModelData
{
    [Serializable()]
    public class ModelDataParameter : ProjectObjectBase
    {
        public object ParameterValue { get; set; }
        /// <summary>
        /// Read-only, so only the constructors set it; the parameterless constructor leaves the
        /// enum's default value and a null value.
        /// </summary>
        public ParameterValueType Type { get; }

        /// <summary>
        /// This int overload is the only one that produces LongType.
        /// </summary>
        public ModelDataParameter(int id, string name, int value)
        {
                Id = id;
                Name = name;
                Type = ParameterValueType.LongType;
                ParameterValue = value;
        }

        public ModelDataParameter(int id, string name, double value)
        {
            Id = id;
            Name = name;
            Type = ParameterValueType.DoubleType;
            ParameterValue = value;
        }

        public ModelDataParameter(int id, string name, string value)
        {
            Id = id;
            Name = name;
            Type = ParameterValueType.StringType;
            ParameterValue = value;
        }

        public ModelDataParameter(int id, string name, Material material)
        {
            Id = id;
            Name = name;
            Type = ParameterValueType.MaterialType;
            ParameterValue = material;
        }

        public ModelDataParameter()
        {
        }
    }

    public class Parameters : Hashtable
    {
        /// <summary>
        /// Walks the stored parameters in Hashtable order, which does not follow insertion order.
        /// </summary>
        public IEnumerator Enumerator
        {
            get
            {
                return Values.GetEnumerator();
            }
        }

        /// <summary>
        /// The long is cast to double and goes through the double constructor, so the parameter's
        /// Type is DoubleType and its value is a boxed double. Hashtable.Add throws
        /// ArgumentException when the name is already present.
        /// </summary>
        public ModelDataParameter Add(string name, long value)
        {
            ModelDataParameter param = new ModelDataParameter(Count, name, (double)value);

            base.Add(name, param);
            return param;
        }

        public ModelDataParameter Add(string name, double value)
        {
            ModelDataParameter param = new ModelDataParameter(Count, name, value);

            base.Add(name, param);
            return param;
        }

        public ModelDataParameter Add(string name, string value)
        {
            ModelDataParameter param = new ModelDataParameter(Count, name, value);

            base.Add(name, param);
            return param;
        }

        public ModelDataParameter Add(string name, Material value)
        {
            ModelDataParameter param = new ModelDataParameter(Count, name, value);

            base.Add(name, param);
            return param;
        }

        /// <summary>
        /// Returns null for a missing name, or for a stored value that is not a ModelDataParameter;
        /// there is no setter here.
        /// </summary>
        public ModelDataParameter this[string name]
        {
            get
            {
                return base[name] as ModelDataParameter;
            }
        }
    }
}
