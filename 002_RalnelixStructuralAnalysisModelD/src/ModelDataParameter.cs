/*
 * Wraps one named parameter value together with a tag saying which kind of value it holds, set by
 * whichever constructor is used.
 */
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class ModelDataParameter : ProjectObjectBase
    {
        private object parameterValue;
        public object ParameterValue
        {
            get { return parameterValue; }
            set { parameterValue = value; }
        }

        /// <summary>
        /// Only the constructors set this; assigning ParameterValue later leaves the tag unchanged,
        /// so the tag and the stored value can disagree.
        /// </summary>
        Enums.ParameterValueType type;
        public Enums.ParameterValueType Type
        {
            get { return type; }
        }


        /// <summary>
        /// An int is tagged LongType, though it is stored boxed as an int.
        /// </summary>
        public ModelDataParameter(int id, string name, int value)
        {
            this.Id = id;
            this.Name = name;
            this.type = Enums.ParameterValueType.LongType;
            this.parameterValue = value;
        }

        public ModelDataParameter(int id, string name, double value)
        {
            this.Id = id;
            this.Name = name;
            this.type = Enums.ParameterValueType.DoubleType;
            this.parameterValue = value;
        }

        public ModelDataParameter(int id, string name, string value)
        {
            this.Id = id;
            this.Name = name;
            this.type = Enums.ParameterValueType.StringType;
            this.parameterValue = value;
        }

        public ModelDataParameter(int id, string name, Material material)
        {
            this.Id = id;
            this.Name = name;
            this.type = Enums.ParameterValueType.MaterialType;
            this.parameterValue = material;
        }

        /// <summary>
        /// Leaves ParameterValue null and Type at the enum's default value.
        /// </summary>
        public ModelDataParameter() 
        {
        }

        
    }
}
