/*
 * Maps integer member ids to names, with lookups in both directions and conversion to and from XML
 * text. Add keeps each id at most once, while a name may appear under several ids; GetId and
 * GetIds return the first match or every match, comparing names without regard to case.
 * OpeningIdNamePairCollection reuses the same pairs for openings by packing the host id and the
 * opening name into one MemberName string joined by a separator, and its methods split that string
 * again to answer by opening name or by host. A lookup with a missing id or name gives 0, an empty
 * string, null or an empty list rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Named list of id and name pairs; the name is "*Unknown*" when none is given.
    /// </summary>
    [Serializable]
    public class MemberIdNamePairCollection
    {
        #region Data Members

        /// <summary>
        /// Protected, and read directly by the opening subclass's lookups.
        /// </summary>
        protected Collection<MemberIdNamePair> memberIdNamePairCollection;

        #endregion

        #region Constructors

        public MemberIdNamePairCollection()
        {
            this.Name = "*Unknown*";
            this.memberIdNamePairCollection = new Collection<MemberIdNamePair>();
        }

        public MemberIdNamePairCollection(string name)
        {
            this.Name = name;
            this.memberIdNamePairCollection = new Collection<MemberIdNamePair>();
        }

        #endregion

        #region Properties

        public String Name
        {
            get;
            set;
        }

        public Int32 Count
        {
            // Treats a null list as empty, though both constructors create one.
            get { return memberIdNamePairCollection != null ? memberIdNamePairCollection.Count : 0; }
        }

        /// <summary>
        /// Getter-only but returns the live collection, so callers can add to it directly and
        /// bypass the duplicate check in Add; XmlSerializer fills such a getter-only collection
        /// when reading, since the constructor has already created it.
        /// </summary>
        public Collection<MemberIdNamePair> MemberIdNamePairList
        {
            get { return this.memberIdNamePairCollection; }
        }

        #endregion

        #region Methods

        public void Add(MemberIdNamePair memberIdNamePair)
        {
            // A pair whose MemberId is already present is ignored, so the first name stored for an
            // id stays: adding (5, "B1") then (5, "B2") keeps "B1".
            if (!this.Contains(memberIdNamePair.MemberId))
                this.memberIdNamePairCollection.Add(memberIdNamePair);
        }

        public void Remove(MemberIdNamePair memberIdNamePair)
        {
            // Removes by the collection's equality on the pair object, not by id; the id check
            // only decides whether the call is made.
            if (this.Contains(memberIdNamePair.MemberId))
                this.memberIdNamePairCollection.Remove(memberIdNamePair);
        }

        public void Remove(Int32 memberId)
        {
            // Finds the stored pair for the id through the indexer and removes that instance.
            if (this.Contains(memberId))
                this.memberIdNamePairCollection.Remove(this[memberId]);
        }

        public bool Contains(Int32 memberId)
        {
            Boolean contains = false;
            foreach (MemberIdNamePair m in memberIdNamePairCollection)
            {
                if (m.MemberId == memberId)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        /// <summary>
        /// Returns the id of the first pair whose name matches ignoring case, or 0 when the name is
        /// null, empty or not found, so that result cannot be told apart from a stored id of 0.
        /// </summary>
        public Int32 GetId(String name)
        {
            Int32 id = 0;
            if (!string.IsNullOrEmpty(name))
            {
                MemberIdNamePair member = MemberIdNamePairList.FirstOrDefault(m => string.Compare(m.MemberName, name, true) == 0);
                if (member != null)
                    id = member.MemberId;
            }
            return id;
        }

        /// <summary>
        /// Returns every id whose name matches ignoring case, in stored order; a null or empty name
        /// gives an empty list.
        /// </summary>
        public List<Int32> GetIds(String name)
        {
            List<Int32> ids = new List<Int32>();
            if (!string.IsNullOrEmpty(name))
            {
                ids = MemberIdNamePairList.Where(m => string.Compare(m.MemberName, name, true) == 0).Select(m => m.MemberId).ToList();
            }
            return ids;
        }

        /// <summary>
        /// Returns the name of the first pair with the id, or an empty string when none matches;
        /// the opening subclass overrides this to return only the name part.
        /// </summary>
        public virtual String GetName(Int32 memberId)
        {
            String memberName = String.Empty;
            foreach (MemberIdNamePair m in memberIdNamePairCollection)
            {
                if (m.MemberId == memberId)
                {
                    memberName = m.MemberName;
                    break;
                }
            }
            return memberName;
        }

        /// <summary>
        /// Returns the pair with the id, or null when none matches.
        /// </summary>
        public MemberIdNamePair this[Int32 memberId]
        {
            get
            {
                MemberIdNamePair memDetails = null;
                foreach (MemberIdNamePair m in memberIdNamePairCollection)
                {
                    if (m.MemberId == memberId)
                    {
                        memDetails = m;
                        break;
                    }
                }
                return memDetails;
            }
        }

        /// <summary>
        /// Builds the serializer for this exact type; the opening subclass overrides this to build
        /// one for its own type.
        /// </summary>
        public virtual String Serialize()
        {
            String data = string.Empty;

            using (MemoryStream memStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MemberIdNamePairCollection));
                serializer.Serialize(memStream, this);
                // Rewinds the stream after writing so ReadToEnd returns the whole document.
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
        public static MemberIdNamePairCollection Deserialize(String xmlContent)
        {
            // Null when the XML root reads as another type; the subclass declares a static
            // Deserialize of its own with the same signature.
            MemberIdNamePairCollection deserializedData = null;
            using (StringReader sReader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MemberIdNamePairCollection));
                deserializedData = serializer.Deserialize(sReader) as MemberIdNamePairCollection;
            }
            return deserializedData;
        }

        #endregion
    }

    /// <summary>
    /// Opening variant in which each pair's MemberName holds the host id and the opening name as
    /// "host#&amp;#name", so host 12 and opening "W1" give "12#&amp;#W1".
    /// </summary>
    [Serializable]
    public class OpeningIdNamePairCollection : MemberIdNamePairCollection
    {        
        /// <summary>
        /// Joins host id and opening name inside MemberName; a name that itself contains this text
        /// splits into more than two parts and is then passed over by the lookups below.
        /// </summary>
        private const string separator = "#&#";

        #region Ctors

        public OpeningIdNamePairCollection()
        {
        }

        public OpeningIdNamePairCollection(string name)
            : base(name)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns only the opening-name part, so "12#&amp;#W1" gives "W1"; an empty string when
        /// the id is missing or the stored text does not split into exactly two parts.
        /// </summary>
        public override String GetName(Int32 memberId)
        {
            string name = string.Empty;
            foreach (MemberIdNamePair m in memberIdNamePairCollection)
            {
                if (m.MemberId == memberId)
                {
                    string[] n = m.MemberName.Split(new string[]{ separator }, StringSplitOptions.None);
                    if(n.Length == 2)
                        name = n[1];

                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Returns the id of the first pair whose name part matches ignoring case, or 0 when none
        /// does; the host part is not compared.
        /// </summary>
        public Int32 GetOpeningId(string Name)
        {
            Int32 openingId = 0;

            foreach (MemberIdNamePair m in MemberIdNamePairList)
            {
                string[] ids = m.MemberName.Split(new string[] { separator}, StringSplitOptions.None);
                if (ids.Length == 2)
                {
                    if(string.Compare(ids[1], Name, true) == 0)
                    {
                        openingId = m.MemberId;
                        break;
                    }
                }
            }
            return openingId;
        }

        /// <summary>
        /// Returns the host id parsed from the first part of the stored text, or 0 when the opening
        /// is missing, the text does not split in two or the host part is not a number, since
        /// TryParse sets the out value to 0 on failure.
        /// </summary>
        public Int32 GetOpeningHostId(Int32 OpeningId)
        {
            Int32 hostId = 0;

            foreach (MemberIdNamePair m in MemberIdNamePairList)
            {
                if (m.MemberId == OpeningId)
                {
                    string[] ids = m.MemberName.Split(new string[] { separator}, StringSplitOptions.None);
                    if (ids.Length == 2)
                        Int32.TryParse(ids[0], out hostId);
                    
                    break;
                }
            }
            return hostId;
        }

        /// <summary>
        /// Collects, in stored order, the ids of all openings whose host part parses to HostId;
        /// entries with a host part that is not a number are skipped.
        /// </summary>
        public List<Int32> GetOpeningIdsByHost(Int32 HostId)
        {
            List<Int32> ids = new List<Int32>();

            foreach (MemberIdNamePair m in MemberIdNamePairList)
            {
                string[] opnameIds = m.MemberName.Split(new string[] { separator }, StringSplitOptions.None);
                if (opnameIds.Length == 2)
                {
                    Int32 hid;
                    if(Int32.TryParse(opnameIds[0], out hid))
                        if(hid == HostId)
                            ids.Add(m.MemberId);
                }
            }
            return ids;
        }

        /// <summary>
        /// Stores the pair in joined form, so opening 40 on host 12 named "W1" becomes (40,
        /// "12#&amp;#W1"); because it goes through Add, an opening id already present is ignored.
        /// </summary>
        public void AddOpening(Int32 OpeningId, Int32 HostId, string Name)
        {
            this.Add(new MemberIdNamePair(OpeningId, HostId + separator + Name));
        }

        /// <summary>
        /// Builds the serializer for this subclass, since the base Serialize builds one for the
        /// base type only.
        /// </summary>
        public override string Serialize()
        {
            String data = string.Empty;

            using (MemoryStream memStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OpeningIdNamePairCollection));
                serializer.Serialize(memStream, this);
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
        public static OpeningIdNamePairCollection Deserialize(String xmlContent)
        {
            // Reads XML written by this subclass's Serialize; null when the root reads as another
            // type.
            OpeningIdNamePairCollection deserializedData = null;
            using (StringReader sReader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(OpeningIdNamePairCollection));
                deserializedData = serializer.Deserialize(sReader) as OpeningIdNamePairCollection;
            }
            return deserializedData;
        }

        #endregion
    }
}
