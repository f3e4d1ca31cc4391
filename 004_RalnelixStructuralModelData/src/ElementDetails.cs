/*
 * Defines XML-serializable detail records for structural elements (1D and 2D members, their
 * openings, loads, load panels, subsoil boundaries and reinforcement) and the collections that
 * hold and serialize them. ElementDetailsCollection and MemberIdNamePairCollection keep items in a
 * list, ignore an Add whose Id is already present, and find items by linear scan. Each Serialize
 * writes through XmlSerializer into a rewound MemoryStream and returns the text, and each static
 * Deserialize parses a string back. OpeningIdNamePairCollection packs a host id and an opening
 * name into one MemberName joined by a separator and splits it again on lookup. NodesSerializable
 * and LoadGroupsSerializable copy a ProjectCollectionBase into a collection that can be written to
 * a string or a new file and read back from a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

using Enums = Ralnelix.Structural.ModelData.Enums;
namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Line-based element: rotation angles, hinges at both ends, node list, openings and FEM
    /// dimension parameters; lists start empty and CurveType starts as Line, so a new instance can
    /// be filled without null checks.
    /// </summary>
    [Serializable]
    public class Member1dDetails : ElementDetails
    {
        public double RotationAngle { get; set; }
        public MemberHinge BeginHinge { get; set; }
        public MemberHinge EndHinge { get; set; }
        public double FemRotationAngle { get; set; }
        public StructuralAnalysisModelData.ProjectObjectBase.Layer Layer { get; set; }
        public List<Node> Nodes { get; set; } = new List<Node>();
        public Enums.CurveType CurveType { get; set; } = Enums.CurveType.Line;

        public string FemCsName { get; set; } = string.Empty;

        public List<Member1DOpeningDetails> Openings { get; set; } = new List<Member1DOpeningDetails>();
        public List<ModelDataParameter> FemDimParameters { get; set; } = new List<ModelDataParameter>();
        public string Catalog { get; set; } = string.Empty;
    }

    /// <summary>
    /// Opening on a 1D member that pairs the inherited curve geometry with a MemberOpening; the
    /// parameterless constructor is there because XmlSerializer needs one.
    /// </summary>
    [Serializable]
    public class Member1DOpeningDetails : OpeningDetails
    {
        public MemberOpening MemOpening { get; set; }
        public Member1DOpeningDetails() : base() { }
        /// <summary>
        /// The curve list is stored by reference through the base constructor, so later changes by
        /// the caller show up in this opening.
        /// </summary>
        public Member1DOpeningDetails(int Id, List<CurveDetails> CurveDetailList, MemberOpening MemOpening) : base(Id, CurveDetailList)
        {
            this.MemOpening = MemOpening;
        }
    }

    /// <summary>
    /// Surface element with a thickness, profile sheet names and three separate lists of curves and
    /// openings, each starting empty.
    /// </summary>
    [Serializable]
    public class Member2dDetails : ElementDetails
    {
        public double Thickness { get; set; }
        public string RevitProfileSheet { get; set; }
        public string FemProfileSheet { get; set; }
        public StructuralAnalysisModelData.ProjectObjectBase.Layer Layer { get; set; }
        public List<CurveDetails> CurveDetailList { get; set; } = new List<CurveDetails>();

        public List<CurveDetails> GeometryList { get; set; } = new List<CurveDetails>();

        public List<Member2dOpeningDetails> OpeningList { get; set; } = new List<Member2dOpeningDetails>();
    }

    /// <summary>
    /// Opening on a 2D member, described either by curves through the base class or by a list of
    /// boundary nodes.
    /// </summary>
    [Serializable]
    public class Member2dOpeningDetails : OpeningDetails
    {
        public List<Node> BoundaryBox { get; set; } = new List<Node>();
        public Member2dOpeningDetails() : base() { }
        public Member2dOpeningDetails(int Id, List<CurveDetails> CurveDetailList) : base(Id, CurveDetailList)
        {
        }
        /// <summary>
        /// This overload does not chain to the curve constructor, so CurveDetailList keeps its
        /// empty default and only OpeningId and BoundaryBox are set.
        /// </summary>
        public Member2dOpeningDetails(int Id, List<Node> BoundaryBox)
        {
            OpeningId = Id;
            this.BoundaryBox = BoundaryBox;
        }
    }

    /// <summary>
    /// Base of every entry in ElementDetailsCollection; Id is the key that collection uses for
    /// duplicate checks and lookups, and the string fields start empty rather than null.
    /// </summary>
    [Serializable]
    public class ElementDetails
    {
        public int Id { get; set; }
        public string RevitTypeName { get; set; } = string.Empty;
        public string RevitMaterial { get; set; } = string.Empty;

        public string FemMaterial { get; set; } = string.Empty;
    }

    /// <summary>
    /// One curve as a curve type plus its ordered nodes.
    /// </summary>
    [Serializable]
    public class CurveDetails
    {
        public Enums.CurveType CurveType { get; set; }
        public List<Node> Nodes { get; set; } = new List<Node>();
    }

    /// <summary>
    /// Base for member openings: an id and the curves bounding the opening.
    /// </summary>
    [Serializable]
    public class OpeningDetails
    {
        public int OpeningId { get; set; }
        public List<CurveDetails> CurveDetailList { get; set; } = new List<CurveDetails>();
        public OpeningDetails()
        {
        }

        /// <summary>
        /// Assigns the given list itself; passing null replaces the empty default with null.
        /// </summary>
        public OpeningDetails(int Id, List<CurveDetails> CurveDetailList)
        {
            OpeningId = Id;
            this.CurveDetailList = CurveDetailList;
        }
    }

    /// <summary>
    /// Load attached to the member element given by MemberElementId, with start and end values
    /// stored as doubles alongside the coordinate system definition and the member end used as
    /// origin.
    /// </summary>
    [Serializable]
    public class LoadDetails : ElementDetails
    {
        public double StartPoint { get; set; }

        public double EndPoint { get; set; }

        public Enums.CoordinateSystemType CSDefinition { get; set; }

        public int MemberElementId { get; set; }

        public Enums.MemberEnd Origin { get; set; }

    }

    /// <summary>
    /// Wraps a LoadPanel; the lowercase property name is written as the XML element name exactly as
    /// spelled.
    /// </summary>
    [Serializable]
    public class LoadPanelDetails : ElementDetails
    {
        public LoadPanel loadpanel { get; set; }
    }

    [Serializable]
    public class BoundarySubsoilDetails : ElementDetails
    {
        public string subsoilName { get; set; }
    }

    /// <summary>
    /// Reinforcement element with a host name and curve geometry; RevitIds has no initializer and
    /// stays null until assigned, unlike CurveDetailList.
    /// </summary>
    [Serializable]
    public class ReinforcementDetails : ElementDetails
    {
        /// <summary>
        /// Загальний стержень,сітка,каркас,рама,групи
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// ім'я плити або брусу
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// idелементів за геометрією кривих
        /// </summary>
        public List<int> RevitIds { get; set; }
        public ReinforcementType ReinforcementType { get; set; }
        public List<CurveDetails> CurveDetailList { get; set; } = new List<CurveDetails>();
    }

    /// <summary>
    /// XmlSerializer only accepts derived types listed here, so an ElementDetails subclass missing
    /// from these attributes makes Serialize throw when such an item is in ElementCollection.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Member1dDetails))]
    [XmlInclude(typeof(Member2dDetails))]
    [XmlInclude(typeof(LoadDetails))]
    [XmlInclude(typeof(LoadPanelDetails))]
    [XmlInclude(typeof(ReinforcementDetails))]
    [XmlInclude(typeof(MemberDetails.StoreyDetails))]
    [XmlInclude(typeof(MemberDetails.LayerDetails))]
    [XmlInclude(typeof(BoundarySubsoilDetails))]
    public class ElementDetailsCollection
    {
        /// <summary>
        /// Public and settable, so adding to this list directly skips the duplicate-Id check in
        /// Add.
        /// </summary>
        public List<ElementDetails> ElementCollection { get; set; } = new List<ElementDetails>();
        /// <summary>
        /// Keeps the first item with a given Id: adding two items with Id 5 leaves only the first.
        /// Each call scans the whole list, and a null argument throws when Id is read.
        /// </summary>
        public void Add(ElementDetails elementDetails)
        {
            if (!Contains(elementDetails.Id))
            {
                ElementCollection.Add(elementDetails);
            }
        }

        /// <summary>
        /// The Id check only gates the call; List.Remove then matches by Equals rather than by Id,
        /// so passing a different instance that merely shares the Id may remove nothing.
        /// </summary>
        public void Remove(ElementDetails elementDetails)
        {
            if (Contains(elementDetails.Id))
            {
                ElementCollection.Remove(elementDetails);
            }
        }

        /// <summary>
        /// Looks up the first item with this Id through the indexer and removes that exact
        /// instance; unknown ids are ignored.
        /// </summary>
        public void Remove(int elementId)
        {
            if (Contains(elementId))
            {
                ElementCollection.Remove(this[elementId]);
            }
        }

        /// <summary>
        /// Linear scan by Id; returns false on an empty list.
        /// </summary>
        public bool Contains(int memberId)
        {
            bool found = false;
            foreach (ElementDetails elementIdNamePair in ElementCollection)
            {
                if (elementIdNamePair.Id == memberId)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the first item with the Id, or null when none matches, instead of throwing.
        /// </summary>
        public ElementDetails this[int elementId]
        {
            get
            {
                ElementDetails memberIdNamePair = null;
                foreach (ElementDetails elementIdNamePair in ElementCollection)
                {
                    if (elementIdNamePair.Id == elementId)
                    {
                        memberIdNamePair = elementIdNamePair;
                        break;
                    }
                }
                return memberIdNamePair;
            }
        }

        /// <summary>
        /// The stream is rewound to position 0 before reading, otherwise ReadToEnd would start at
        /// the end and return an empty string; the method is virtual so a subclass can serialize
        /// under its own type.
        /// </summary>
        public virtual string Serialize()
        {
            string streamOutputString = string.Empty;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ElementDetailsCollection));
                serializer.Serialize(ms, this);
                ms.Position = 0;
                streamOutputString = new StreamReader(ms).ReadToEnd();
            }
            return streamOutputString;
        }
        /// <summary>
        /// Returns null when the parsed object is not an ElementDetailsCollection; malformed XML
        /// makes XmlSerializer throw InvalidOperationException and a null string makes StringReader
        /// throw.
        /// </summary>
        static public ElementDetailsCollection Deserialize(string xmlContent)
        {
            ElementDetailsCollection elementsCollection = null;
            using (StringReader sr = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ElementDetailsCollection));
                elementsCollection = serializer.Deserialize(sr) as ElementDetailsCollection;
            }

            return elementsCollection;
        }

    }

    /// <summary>
    /// XML wrapper for a set of load groups, built from a ProjectCollectionBase or from XML text.
    /// </summary>
    [Serializable]
    public class LoadGroupsSerializable
    {
        public LoadGroupsSerializable()
        {
            // The collection must be created here because LoadGroupList has no setter; on
            // deserialization the serializer adds items into this existing instance.
            this.LoadGroupList = new System.Collections.ObjectModel.Collection<LoadGroup>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="loadGroups"></param>
        public LoadGroupsSerializable(ProjectCollectionBase<LoadGroup> loadGroups)
            : this()
        {
            // Copies the references in enumeration order; the load groups themselves are shared
            // with the source collection.
            foreach (LoadGroup loadGroup in loadGroups)
            {
                this.LoadGroupList.Add(loadGroup);
            }
        }

        public System.Collections.ObjectModel.Collection<LoadGroup> LoadGroupList { get; }

        public string Serialize()
        {
            string streamOutputString = string.Empty;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));

                serializer.Serialize(ms, this);

                ms.Position = 0;
                streamOutputString = new StreamReader(ms).ReadToEnd();
            }

            return streamOutputString;
        }

        /// <summary>
        /// FileMode.CreateNew throws IOException if the file already exists, so this never
        /// overwrites.
        /// </summary>
        public void Serialize(string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.CreateNew))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));

                serializer.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Returns null if the XML root does not yield a LoadGroupsSerializable.
        /// </summary>
        static public LoadGroupsSerializable Deserialize(string xmlContent)
        {
            LoadGroupsSerializable nodes = null;
            using (StringReader sr = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LoadGroupsSerializable));
                nodes = serializer.Deserialize(sr) as LoadGroupsSerializable;
            }

            return nodes;
        }
    }

    /// <summary>
    /// Named list of id-name pairs keyed by MemberId; the name is "*Unknown*" until a name is
    /// given.
    /// </summary>
    [Serializable]
    public class MemberIdNamePairCollection
    {
        /// <summary>
        /// Backing store shared with subclasses and exposed read-only through MemberIdNamePairList.
        /// </summary>
        protected System.Collections.ObjectModel.Collection<MemberIdNamePair> memberIdNamePairCollection;
        public MemberIdNamePairCollection()
        {
            this.Name = "*Unknown*";
            this.memberIdNamePairCollection = new System.Collections.ObjectModel.Collection<MemberIdNamePair>();
        }
        /// <summary>
        /// Has to be called in child class constructor
        /// Constructor
        /// </summary>
        /// <param name="name">Collection Name</param>
        public MemberIdNamePairCollection(string name) : this()
        {
            this.Name = name;
        }
        /// <summary>
        /// Collection Name
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Number of members
        /// </summary>
        public int Count
        {
            get
            {
                // Guards a null backing collection so Count reports 0 instead of throwing.
                if (this.memberIdNamePairCollection == null)
                {
                    return 0;
                }
                else
                {
                    return this.memberIdNamePairCollection.Count;
                }
            }
        }

        public System.Collections.ObjectModel.Collection<MemberIdNamePair> MemberIdNamePairList { get { return this.memberIdNamePairCollection; } }

        /// <summary>
        /// добавление объекта в коллекцию
        /// </summary>
        /// <param name="memberIdNamePair">добавляемый объект</param>
        public void Add(MemberIdNamePair memberIdNamePair)
        {
            // Same rule as ElementDetailsCollection: an existing MemberId makes the call a no-op,
            // so the first pair for an id wins.
            if (!this.Contains(memberIdNamePair.MemberId))
            {
                this.memberIdNamePairCollection.Add(memberIdNamePair);
            }
        }
        /// <summary>
        /// удаление объекта из коллекции
        /// </summary>
        /// <param name="memberIdNamePair">удаляемый объект</param>
        public void Remove(MemberIdNamePair memberIdNamePair)
        {
            // Removal matches by Equals on the pair, not by MemberId.
            if (this.Contains(memberIdNamePair.MemberId))
            {
                this.memberIdNamePairCollection.Remove(memberIdNamePair);
            }
        }
        /// <summary>
        /// удаление объекта из коллекции
        /// </summary>
        /// <param name="memberId">Id удаляемого объекта</param>
        public void Remove(int memberId)
        {
            if (this.Contains(memberId))
            {
                this.memberIdNamePairCollection.Remove(this[memberId]);
            }
        }
        /// <summary>
        /// проверка, есть ли объект с данным Id
        /// </summary>
        /// <param name="memberId">Id проверяемого объекта</param>
        /// <returns>есть ли объект с заданным Id</returns>
        public bool Contains(int memberId)
        {
            bool found = false;
            foreach (MemberIdNamePair memberIdNamePair in this.memberIdNamePairCollection)
            {
                if (memberIdNamePair.MemberId == memberId)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }
        /// <summary>
        /// поиск Id по Имени
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <returns>Id объекта</returns>
        public int GetId(string name)
        {
            // Case-insensitive match on MemberName returning the first hit in list order; pairs
            // (3,"B1") and (7,"b1") give GetId("B1") = 3. Null, empty or unmatched names return 0,
            // so a stored id of 0 looks the same as not found.
            int memberId = 0;
            if (!string.IsNullOrEmpty(name))
            {
                MemberIdNamePair memberIdNamePair = MemberIdNamePairList.Where(m => String.Compare(m.MemberName, name, true) == 0).FirstOrDefault();
                if (memberIdNamePair != null)
                {
                    memberId = memberIdNamePair.MemberId;
                }
            }
            return memberId;
        }

        /// <summary>
        /// Returns every matching id in list order, using the same case-insensitive comparison; an
        /// empty list for a null or empty name.
        /// </summary>
        public List<Int32> GetIds(string name)
        {
            List<int> memberIds = new List<int>();
            if (!string.IsNullOrEmpty(name))
            {
                memberIds = MemberIdNamePairList.Where(m => String.Compare(m.MemberName, name, true) == 0).Select(m => m.MemberId).ToList();
            }
            return memberIds;
        }

        /// <summary>
        /// поиск Имени по Id
        /// </summary>
        /// <param name="memberId">Id</param>
        /// <returns>Имя обйекта</returns>
        public virtual string GetName(int memberId)
        {
            // Exact MemberId match, first hit wins; an unknown id yields an empty string.
            string name = string.Empty;
            foreach (MemberIdNamePair memberIdNamePair in this.memberIdNamePairCollection)
            {
                if (memberIdNamePair.MemberId == memberId)
                {
                    name = memberIdNamePair.MemberName;
                    break;
                }
            }
            return name;
        }

        public MemberIdNamePair this[int memberId]
        {
            get
            {
                // First pair with this MemberId, or null when there is none.
                MemberIdNamePair memberIdNamePair = null;
                foreach (MemberIdNamePair member in this.memberIdNamePairCollection)
                {
                    if (member.MemberId == memberId)
                    {
                        memberIdNamePair = member;
                        break;
                    }
                }
                return memberIdNamePair;
            }
        }

        /// <summary>
        /// сериализация объекта
        /// </summary>
        /// <returns>строка, содержащая объект в фомате XML</returns>
        public virtual string Serialize()
        {
            // Built for the base type only; OpeningIdNamePairCollection overrides this with its
            // own type because a serializer built for the base type does not accept a derived
            // instance.
            string streamOutputString = string.Empty;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MemberIdNamePairCollection));
                serializer.Serialize(ms, this);
                ms.Position = 0;
                streamOutputString = new StreamReader(ms).ReadToEnd();
            }
            return streamOutputString;
        }
        /// <summary>
        /// Десериализация объекта
        /// </summary>
        /// <param name="xmlContent">>строка, содержащая объект в фомате XML</param>
        /// <returns>объект, содержавшийся в XML в виде строки</returns>
        static public MemberIdNamePairCollection Deserialize(string xmlContent)
        {
            MemberIdNamePairCollection memberIdNameCollection = null;
            using (StringReader sr = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MemberIdNamePairCollection));
                memberIdNameCollection = serializer.Deserialize(sr) as MemberIdNamePairCollection;
            }

            return memberIdNameCollection;
        }
    }

    /// <summary>
    /// Stores each opening as MemberId plus a MemberName of the form host id, separator, opening
    /// name. Example: AddOpening(12, 4, "W1") stores "4#&amp;#W1"; then GetName(12) gives "W1",
    /// GetOpeningHostId(12) gives 4 and GetOpeningIdsByHost(4) includes 12.
    /// </summary>
    [Serializable]
    public class OpeningIdNamePairCollection : MemberIdNamePairCollection
    {
        // разделитель, по которому распознается имя проема
        private const string separator = "#&#";

        public OpeningIdNamePairCollection() : base() { }

        public OpeningIdNamePairCollection(string name) : base(name) { }
        /// <summary>
        /// Returns the part after the separator only when the name splits into exactly two pieces;
        /// a plain name, or an opening name that itself contains the separator, gives an empty
        /// string.
        /// </summary>
        public override string GetName(int memberId)
        {
            string name = string.Empty;

            foreach (MemberIdNamePair memberIdNamePair in base.MemberIdNamePairList)
            {
                if (memberIdNamePair.MemberId == memberId)
                {
                    string[] allName = memberIdNamePair.MemberName.Split(new string[] { separator }, StringSplitOptions.None);
                    if (allName.Length != 2) { break; }
                    name = allName[1];
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// поиск Id по имени проема
        /// </summary>
        /// <param name="Name">Имя проема</param>
        /// <returns>Id проема</returns>
        public int GetOpeningId(string Name)
        {
            // Searches all pairs, skipping names not in the two-part form, and compares the
            // opening part case-insensitively; returns the first match or 0.
            int OpeningId = 0;

            foreach (MemberIdNamePair memberIdNamePair in base.MemberIdNamePairList)
            {
                string[] AllName = memberIdNamePair.MemberName.Split(new string[] { separator }, StringSplitOptions.None);

                if (AllName.Length == 2)
                {
                    if (String.Compare(AllName[1], Name, true) == 0)
                    {
                        OpeningId = memberIdNamePair.MemberId;
                        break;
                    }
                }
            }

            return OpeningId;
        }

        /// <summary>
        /// поиск Id объекта, в котором создается проем, по Id проема
        /// </summary>
        /// <param name="OpeningId">Id проема</param>
        /// <returns>Id объекта-хоста</returns>
        public int GetOpeningHostId(int OpeningId)
        {
            // Returns 0 when the id is absent, the name is not two-part, or the host part is not
            // an integer, since TryParse writes 0 on failure.
            int hostId = 0;

            foreach (MemberIdNamePair memberIdNamePair in base.MemberIdNamePairList)
            {
                if (memberIdNamePair.MemberId == OpeningId)
                {
                    string[] AllName = memberIdNamePair.MemberName.Split(new string[] { separator }, StringSplitOptions.None);
                    if (AllName.Length != 2) { break; }
                    Int32.TryParse(AllName[0], out hostId);

                    break;
                }
            }

            return hostId;
        }

        /// <summary>
        /// поиск Id проемов объекта по его Id
        /// </summary>
        /// <param name="hostId">Id объекта</param>
        /// <returns>Id проемов, находящихся в объекте</returns>
        public List<int> GetOpeningIdsByHost(int hostId)
        {
            List<int> OpeningIds = new List<int>();

            foreach (MemberIdNamePair memberIdNamePair in base.MemberIdNamePairList)
            {
                // Entries whose host part does not parse as an integer are skipped rather than
                // failing the whole search.
                string[] AllName = memberIdNamePair.MemberName.Split(new string[] { separator }, StringSplitOptions.None);

                if (AllName.Length == 2)
                {
                    int curHostId; // ищем все проемы, которые лежат в одном объекте и создаем коллекцию из их Id

                    if (Int32.TryParse(AllName[0], out curHostId) && curHostId == hostId)
                    {
                        OpeningIds.Add(memberIdNamePair.MemberId);
                    }
                }
            }

            return OpeningIds;
        }

        /// <summary>
        /// создание и добавление проема в коллекцию
        /// </summary>
        /// <param name="OpeningId">Id проема</param>
        /// <param name="hostId">Id проема-хоста</param>
        /// <param name="name">Имя проема</param>
        public void AddOpening(int OpeningId, int hostId, string name)
        {
            // Add ignores an OpeningId that is already stored, so calling again with the same id
            // but a different host or name leaves the first entry unchanged.
            Add(new MemberIdNamePair(OpeningId, hostId + separator + name));
        }

        /// <summary>
        /// сериализация
        /// </summary>
        /// <returns>строку, содержащую объект в формате XML</returns>
        public override string Serialize()
        {
            // Uses the derived type so the serializer accepts this instance.
            string streamOutputString = string.Empty;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OpeningIdNamePairCollection));
                serializer.Serialize(ms, this);
                ms.Position = 0;
                streamOutputString = new StreamReader(ms).ReadToEnd();
            }

            return streamOutputString;
        }

        /// <summary>
        /// Десериализация объекта
        /// </summary>
        /// <param name="xmlContent">>строка, содержащая объект в фомате XML</param>
        /// <returns>объект, содержавшийся в XML в виде строки</returns>
        static public OpeningIdNamePairCollection Deserialize(string xmlContent)
        {
            // Hides the base Deserialize; call it on this class to get an
            // OpeningIdNamePairCollection back, and null if the XML does not produce one.
            OpeningIdNamePairCollection memberIdNameCollection = null;
            using (StringReader sr = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OpeningIdNamePairCollection));
                memberIdNameCollection = serializer.Deserialize(sr) as OpeningIdNamePairCollection;
            }

            return memberIdNameCollection;
        }
    }

    /// <summary>
    /// XML wrapper for a set of nodes, built from a ProjectCollectionBase or from XML text;
    /// NodeList is get-only and is created in the constructor so the serializer can add into it.
    /// </summary>
    [Serializable]
    public class NodesSerializable
    {
        public NodesSerializable()
        {
            this.NodeList = new System.Collections.ObjectModel.Collection<Node>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodes"></param>
        public NodesSerializable(ProjectCollectionBase<Node> nodes)
            : this()
        {
            // Copies node references in enumeration order, so the nodes are shared with the source
            // collection.
            foreach (Node node in nodes)
            {
                this.NodeList.Add(node);
            }
        }

        public System.Collections.ObjectModel.Collection<Node> NodeList { get; }

        public string Serialize()
        {
            string streamOutputString = string.Empty;

            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));

                serializer.Serialize(ms, this);

                ms.Position = 0;
                streamOutputString = new StreamReader(ms).ReadToEnd();
            }

            return streamOutputString;
        }

        public void Serialize(string filePath)
        {
            // CreateNew throws if the file already exists.
            using (FileStream fs = new FileStream(filePath, FileMode.CreateNew))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));

                serializer.Serialize(fs, this);
            }
        }

        static public NodesSerializable Deserialize(string xmlContent)
        {
            NodesSerializable nodes = null;
            using (StringReader sr = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(NodesSerializable));
                nodes = serializer.Deserialize(sr) as NodesSerializable;
            }

            return nodes;
        }
    }
}
