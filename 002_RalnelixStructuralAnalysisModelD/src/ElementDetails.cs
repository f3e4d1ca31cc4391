/*
 * Carries an element's id together with a type name and two material names as plain get/set
 * properties; the class is marked Serializable.
 */
using System;
using System.Xml.Serialization;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable()]
    public class ElementDetails
    {

        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The three string fields start as empty strings rather than null, so readers get "" until
        /// a value is assigned, while Id defaults to 0.
        /// </summary>
        private string revitTypeName = string.Empty;
        public string RevitTypeName
        {
            get { return revitTypeName; }
            set { revitTypeName = value; }
        }

        private string revitMaterial = string.Empty;
        public string RevitMaterial
        {
            get { return revitMaterial; }
            set { revitMaterial = value; }
        }

        private string tortetraMaterial = string.Empty;
        public string TortetraMaterial
        {
            get { return tortetraMaterial; }
            set { tortetraMaterial = value; }
        }
    }
}
