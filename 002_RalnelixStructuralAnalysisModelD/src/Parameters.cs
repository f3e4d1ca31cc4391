/*
 * Keeps model parameters in a hashtable keyed by name, giving each new parameter an id equal to
 * the number of entries before it was added.
 */
using System.Collections.Generic;
using System.Collections;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Parameters : System.Collections.Hashtable
    {
        /// <summary>
        /// Yields the parameters in hashtable order, not insertion order.
        /// </summary>
        public IEnumerator Enumerator
        {
            get { return this.Values.GetEnumerator(); }
        }

        public ModelDataParameter Add(string name, long value)
        {
            int paramId = this.Count;
            // A long is converted to double, so it is stored and tagged as a double parameter.
            ModelDataParameter parameter = new ModelDataParameter(paramId, name, (double)value);
            // Hashtable.Add throws ArgumentException if the name is already a key.
            this.Add(name, parameter);

            return parameter;
        }

        public ModelDataParameter Add(string name, double value)
        {
            int paramId = this.Count;
            ModelDataParameter parameter = new ModelDataParameter(paramId, name, value);
            this.Add(name, parameter);

            return parameter;
        }

        public ModelDataParameter Add(string name, string value)
        {
            int paramId = this.Count;
            ModelDataParameter parameter = new ModelDataParameter(paramId, name, value);
            this.Add(name, parameter);

            return parameter;
        }

        public ModelDataParameter Add(string name, Material value)
        {
            int paramId = this.Count;
            ModelDataParameter parameter = new ModelDataParameter(paramId, name, value);
            this.Add(name, parameter);

            return parameter;
        }


        public ModelDataParameter this[string name]
        {
            get
            {
                // Returns null both for a missing name and for a value that is not a
                // ModelDataParameter.
                ModelDataParameter parameter = base[name] as ModelDataParameter;
                return parameter;
            }
        }
    }
}
