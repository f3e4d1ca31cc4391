/*
 * List of PradDetails kept unique by Id, with linear-scan lookup and a round trip of the whole
 * collection to and from an XML string. Add, Remove and the indexer all find entries through the
 * same Id comparison, and Deserialize reads the form Serialize writes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    [XmlInclude(typeof(PradDetails))]
    public class PradDetailsCollection
    {
        public List<PradDetails> ElementCollection { get; set; } = new List<PradDetails>();

        /// <summary>
        /// An element whose Id is already present is skipped, so the first one added for an Id
        /// stays; a null argument throws when its Id is read.
        /// </summary>
        public void Add(PradDetails elementDetails)
        {
            if (!Contains(elementDetails.Id))
            {
                ElementCollection.Add(elementDetails);
            }
        }

        public void Remove(PradDetails elementDetails)
        {
            if (Contains(elementDetails.Id))
            {
                ElementCollection.Remove(elementDetails);
            }
        }

        /// <summary>
        /// Finds the first element with this Id through the indexer and removes that exact element.
        /// </summary>
        public void Remove(int elementId)
        {
            if (Contains(elementId))
            {
                ElementCollection.Remove(this[elementId]);
            }
        }

        public bool Contains(int memberId)
        {
            bool contains = false;
            foreach (PradDetails pradDetails in ElementCollection)
            {
                if (pradDetails.Id == memberId)
                {
                    contains = true;
                    break;
                }
            }

            return contains;
        }

        /// <summary>
        /// Returns the first element with the given Id, or null when none matches.
        /// </summary>
        public PradDetails this[int elementId]
        {
            get
            {
                PradDetails pradDetails = null;
                foreach (PradDetails pradDetails2 in ElementCollection)
                {
                    if (pradDetails2.Id == elementId)
                    {
                        pradDetails = pradDetails2;
                        break;
                    }
                }

                return pradDetails;
            }
        }

        /// <summary>
        /// The stream is rewound to position 0 before reading because the serializer leaves it at
        /// its end, where ReadToEnd would return an empty string.
        /// </summary>
        public virtual string Serialize()
        {
            string xml = string.Empty;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PradDetailsCollection));
                xmlSerializer.Serialize(memoryStream, this);
                memoryStream.Position = 0;
                xml = new StreamReader(memoryStream).ReadToEnd();
            }

            return xml;
        }

        /// <summary>
        /// XmlSerializer throws InvalidOperationException on XML it cannot read, and a null string
        /// makes the StringReader constructor throw.
        /// </summary>
        public static PradDetailsCollection Deserialize(string xmlContent)
        {
            PradDetailsCollection pradDetailsCollection = null;

            using (StringReader stringReader = new StringReader(xmlContent))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PradDetailsCollection));
                pradDetailsCollection = xmlSerializer.Deserialize(stringReader) as PradDetailsCollection;
            }

            return pradDetailsCollection;
        }
    }
}
