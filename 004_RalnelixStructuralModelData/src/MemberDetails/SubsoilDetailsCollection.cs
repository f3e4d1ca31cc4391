/*
 * List of SubSoilDetails kept free of duplicates by comparing their SubSoil objects with
 * IsEqualTo, and written to or read from an XML string the same way as PradDetailsCollection.
 * Entries carry no Id, so there is no lookup by number.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    [XmlInclude(typeof(SubSoilDetails))]
    public class SubsoilDetailsCollection
    {
        public List<SubSoilDetails> ElementCollection { get; set; } = new List<SubSoilDetails>();

        public void Add(SubSoilDetails elementDetails)
        {
            if (!Contains(elementDetails))
            {
                ElementCollection.Add(elementDetails);
            }
        }

        /// <summary>
        /// Contains matches through IsEqualTo, but List.Remove deletes only this same instance,
        /// since SubSoilDetails does not override Equals; an equal but separate object removes
        /// nothing.
        /// </summary>
        public void Remove(SubSoilDetails elementDetails)
        {
            if (Contains(elementDetails))
            {
                ElementCollection.Remove(elementDetails);
            }
        }

        /// <summary>
        /// Private linear scan; an element whose subSoil is null throws when IsEqualTo is called on
        /// it.
        /// </summary>
        private bool Contains(SubSoilDetails subSoilDetails)
        {
            var contains = false;
            foreach (SubSoilDetails elementDetails in ElementCollection)
            {
                if (elementDetails.subSoil.IsEqualTo(subSoilDetails.subSoil))
                {
                    contains = true;
                    break;
                }
            }

            return contains;
        }

        public virtual string Serialize()
        {
            var xml = string.Empty;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SubsoilDetailsCollection));
                xmlSerializer.Serialize(memoryStream, this);
                // Rewinding to position 0 lets ReadToEnd read what was just written.
                memoryStream.Position = 0;
                xml = new StreamReader(memoryStream).ReadToEnd();
            }

            return xml;
        }

        public static SubsoilDetailsCollection Deserialize(string xmlContent)
        {
            SubsoilDetailsCollection subsoilDetailsCollection = null;

            using (StringReader stringReader = new StringReader(xmlContent))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SubsoilDetailsCollection));
                subsoilDetailsCollection = xmlSerializer.Deserialize(stringReader) as SubsoilDetailsCollection;
            }

            return subsoilDetailsCollection;
        }
    }
}
