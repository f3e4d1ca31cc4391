/*
 * Keeps a list of ElementDetails objects told apart by Id, and turns the whole list into XML text
 * and back. Add, Remove, Contains and the indexer each scan the list in order for a matching Id,
 * so an Id is stored at most once when items go through Add. The public ElementCollection setter
 * and the list itself can be changed directly, which skips that check. Serialize writes through a
 * memory stream and reads the text back, and Deserialize reads from a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// XmlSerializer can write and read a subclass of ElementDetails held in the list only when it
    /// is listed in one of these XmlInclude attributes.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Member1dDetails))]
    [XmlInclude(typeof(Member2dDetails))]
    [XmlInclude(typeof(LoadDetails))]
    [XmlInclude(typeof(LoadPanelDetails))]
    [XmlInclude(typeof(ReinforcementDetails))]
    [XmlInclude(typeof(MemberDetails.StoreyDetails))]
    public class ElementDetailsCollection
    {
        private List<ElementDetails> elementCollection = new List<ElementDetails>();
        public List<ElementDetails> ElementCollection { get { return elementCollection; } set { elementCollection = value; } }

        public void Add(ElementDetails elementDetails)
        {
            // An element whose Id is already present is ignored, not swapped in, and a null
            // argument throws when its Id is read.
            if (!this.Contains(elementDetails.Id))
                this.elementCollection.Add(elementDetails);
        }

        public void Remove(ElementDetails elementDetails)
        {
            // Removal goes by the list's equality test on the given object, not by Id; the Id
            // check only decides whether the call is made.
            if (this.Contains(elementDetails.Id))
                this.elementCollection.Remove(elementDetails);
        }

        public void Remove(Int32 elementId)
        {
            // Looks the element up by Id through the indexer and removes that instance; an absent
            // Id does nothing.
            if (this.Contains(elementId))
                this.elementCollection.Remove(this[elementId]);
        }

        public bool Contains(Int32 memberId)
        {
            Boolean contains = false;
            foreach (ElementDetails m in elementCollection)
            {
                if (m.Id == memberId)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        /// <summary>
        /// Returns the first element with the Id, or null when none matches.
        /// </summary>
        public ElementDetails this[Int32 elementId]
        {
            get
            {
                ElementDetails memDetails = null;
                foreach (ElementDetails m in elementCollection)
                {
                    if (m.Id == elementId)
                    {
                        memDetails = m;
                        break;
                    }
                }
                return memDetails;
            }
        }

        public virtual string Serialize()
        {
            string data = string.Empty;

            using (MemoryStream memStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ElementDetailsCollection));
                serializer.Serialize(memStream, this);
                // Rewinds the stream after writing so the reader starts at the beginning of the
                // XML and ReadToEnd returns all of it.
                memStream.Position = 0;

                StreamReader sreader = new StreamReader(memStream);
                data = sreader.ReadToEnd();
            }

            return data;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="xmlContent">xmlContent</param>
        /// <returns>collection</returns>
        public static ElementDetailsCollection Deserialize(string xmlContent)
        {
            // Stays null if the root element reads as a type other than ElementDetailsCollection,
            // because the cast uses as; malformed XML makes XmlSerializer throw instead.
            ElementDetailsCollection deserializedData = null;
            using (StringReader sReader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ElementDetailsCollection));
                deserializedData = serializer.Deserialize(sReader) as ElementDetailsCollection;
            }
            return deserializedData;
        }
    }
}
