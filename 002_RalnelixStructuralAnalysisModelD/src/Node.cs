/*
 * Defines a point in 3D space that also carries the members, 2D members, rigid arms and nodal
 * supports attached to it, plus an XML wrapper for lists of nodes. Both Node constructors create
 * those four collections empty, and they are marked XmlIgnore so only identity and coordinates
 * reach the XML. Convert and Offset return new nodes with the same id and name but fresh, empty
 * collections. NodesSerializable copies a Nodes collection into a plain list that XmlSerializer
 * can write to a string or a new file and read back from a string.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class Node : ProjectObjectBase
    {
        private double x;
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        private double y;
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        private double z;
        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// This parameterless form, which XmlSerializer needs to rebuild nodes, leaves all
        /// coordinates at zero.
        /// </summary>
        public Node() 
        {
            members = new Members();
            members2d = new Members2d();
            RigidArms = new StructuralAnalysisModelData.ProjectCollectionBase.RigidArms();
            this.NodalSupports = new NodalSupports();
        }

        public Node(int id, string name, double x, double y, double z)
        {
            this.Id = id;
            this.Name = name;
            this.x = x;
            this.y = y;
            this.z = z;
            this.members = new Members();
            this.members2d = new Members2d();
            RigidArms = new StructuralAnalysisModelData.ProjectCollectionBase.RigidArms();
            this.NodalSupports = new NodalSupports();
        }

        Members members;
        [XmlIgnore]
        public Members Members
        {
            get { return members; }
            set { members = value; }
        }

        Members2d members2d;
        [XmlIgnore]
        public Members2d Members2d
        {
            get { return members2d; }
            set { members2d = value; }
        }

        [XmlIgnore]
        public NodalSupports NodalSupports
        {
            get;
            set;
        }

        [XmlIgnore]
        public StructuralAnalysisModelData.ProjectCollectionBase.RigidArms RigidArms
        {
            get;
            set;
        }
        

        /// <summary>
        /// calculate distance between current node and another
        /// </summary>
        public double Distance(Node node)
        {
            // Straight-line distance; for example (0,0,0) to (3,4,0) gives 5.
            return Math.Sqrt(Math.Pow(this.x - node.x, 2) + Math.Pow(this.y - node.y, 2) + Math.Pow(this.z - node.z, 2));
        }

        public Node Convert(double unitFactor)
        {
            // Every coordinate is scaled by the same factor, e.g. (1,2,3) with 1000 becomes
            // (1000,2000,3000); attached members and supports are not carried over.
            Node node = new Node(this.Id, this.Name, x * unitFactor, y * unitFactor, z * unitFactor);
            return node;
        }

        public Node Offset(double xOffset, double yOffset, double zOffset)
        {
            Node node = new Node(this.Id, this.Name, x + xOffset, y + yOffset, z + zOffset);
            return node;
        }

        public override string ToString()
        {
            // Uses the current culture's number format, so the decimal separator depends on the
            // machine.
            return "(" + x.ToString() + " ," + y.ToString() + " ," + z.ToString() + ")";
        }
    }


    [Serializable]
    public class NodesSerializable
    {
        Collection<Node> nodes;

        public NodesSerializable()
        {
            nodes = new Collection<Node>();
        }

        public NodesSerializable(Nodes nodes) : this()
        {
            foreach (Node item in nodes)
                this.nodes.Add(item);
        }

        public Collection<Node> NodeList
        {
            get { return nodes; }
        }


        public string Serialize()
        {
            string xmlString = String.Empty;
            
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));
                serializer.Serialize(memoryStream, this);
                
                // Rewinds the stream after writing; without this ReadToEnd would start at the end
                // and return an empty string.
                memoryStream.Position = 0;
                StreamReader reader = new StreamReader(memoryStream);
                xmlString = reader.ReadToEnd();
            }

            return xmlString;
        }


        public void Serialize(string filePath)
        {
            // CreateNew throws an IOException if the file already exists, so this never overwrites
            // a file.
            using (FileStream memoryStream = new FileStream(filePath, FileMode.CreateNew))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));
                serializer.Serialize(memoryStream, this);
            }
        }


        public static NodesSerializable Deserialize(string xmlContent)
        {
            NodesSerializable nodes= null;

            using (StringReader memoryStream = new StringReader(xmlContent))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // Ignoring DTDs and removing the resolver keeps the reader from processing
                // document type declarations or fetching external resources.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;

                using (XmlReader xmlReader = XmlReader.Create(memoryStream, settings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));
                    // Malformed XML or a root element that does not match makes XmlSerializer
                    // throw InvalidOperationException.
                    nodes = serializer.Deserialize(xmlReader) as NodesSerializable;
                }
            }

            return nodes;
        }

    }

}
