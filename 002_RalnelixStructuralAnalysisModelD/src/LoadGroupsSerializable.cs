/*
 * Converts a set of load groups to and from XML with XmlSerializer. The constructor copies the
 * groups from LoadGroups into a Collection<LoadGroup>. Serialize writes that collection to a
 * string or to a new file, and the static Deserialize rebuilds an instance from an XML string.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [System.SerializableAttribute()]
    public class LoadGroupsSerializable
    {
        private Collection<LoadGroup> loadGroups;

        public LoadGroupsSerializable()
        {
            loadGroups = new Collection<LoadGroup>();
        }

        /// <summary>
        /// The loop copies references, not clones, so any change to a group after wrapping appears
        /// in the serialized output.
        /// </summary>
        public LoadGroupsSerializable(LoadGroups loadGroups)
            : this()
        {
            foreach (LoadGroup lg in loadGroups)
                this.loadGroups.Add(lg);
        }

        /// <summary>
        /// This property is get-only. XmlSerializer fills a read-only collection property by
        /// calling Add on it, which is why the parameterless constructor must create the collection
        /// first.
        /// </summary>
        public Collection<LoadGroup> LoadGroupList
        {
            get { return loadGroups; }
        }

        public string Serialize()
        {
            string xmlContent = string.Empty;    

            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));
                serializer.Serialize(stream, this);
                // The serializer leaves the stream positioned at its end. Without rewinding,
                // ReadToEnd would return an empty string.
                stream.Position = 0;
                StreamReader reader = new StreamReader(stream);
                xmlContent = reader.ReadToEnd();
            }

            return xmlContent;
        }

        public void Serialize(string filePath)
        {
            string xmlContent = string.Empty;       

            // FileMode.CreateNew throws IOException when the file already exists, so an existing
            // file is never overwritten.
            using (FileStream stream = new FileStream(filePath, FileMode.CreateNew))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));
                serializer.Serialize(stream, this);
            }         
        }

        public static LoadGroupsSerializable Deserialize(string xmlContent)
        {
            LoadGroupsSerializable notDefinedLoadGroups = null;

            using (StringReader stringReader = new StringReader(xmlContent))
            {                             
                // Any DTD in the input makes the reader throw an XmlException. With no resolver,
                // external entities and resources are never fetched.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));
                    // Malformed XML or an unexpected root element makes Deserialize throw
                    // InvalidOperationException; it does not return null in those cases.
                    notDefinedLoadGroups = serializer.Deserialize(xmlReader) as LoadGroupsSerializable;
                }
            }          

            return notDefinedLoadGroups;
        }
    }
}
