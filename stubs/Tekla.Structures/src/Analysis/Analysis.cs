// Stand-in for the CAD host's Open API: Tekla.Structures.Analysis Analysis, AnalysisObject, AnalysisModel,
// AnalysisObjectSelector, AnalysisObjectEnumerator. Analysis models and their content live in memory (AnalysisStore).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Tekla.Structures.Analysis
{
    public class Analysis
    {
        /// <summary>The host is always running in the stand-in.</summary>
        public bool GetConnectionStatus() => true;

        public AnalysisObjectSelector GetAnalysisObjectSelector() => new AnalysisObjectSelector();
    }

    public abstract class AnalysisObject
    {
        public enum AnalysisObjectEnum
        {
            ANALYSIS_MODEL_OBJECT = 0,
            ANALYSIS_PART = 1,
            ANALYSIS_NODE = 2,
            RIG_ARM = 3,
            ANALYSIS_LOAD_COMBINATION = 4
        }

        public Identifier ID { get; set; } = new Identifier();

        /// <summary>The analysis model the object belongs to.</summary>
        public string AnalysisModelName { get; set; } = string.Empty;

        public AnalysisObjectEnum AnalysisObjectType { get; set; }

        /// <summary>Adds the object to its analysis model and gives it an identifier.</summary>
        public virtual bool Insert()
        {
            var content = AnalysisStore.Content(AnalysisModelName);
            if (content == null || content.Contains(this))
            {
                return false;
            }

            ID = ModelStore.NewIdentifier();
            content.Add(this);
            return true;
        }

        /// <summary>Makes this the analysis model's object of the same identifier.</summary>
        public virtual bool Modify()
        {
            foreach (var content in AnalysisStore.Contents)
            {
                var index = content.FindIndex(x => x.ID.ID == ID.ID && ID.ID > 0);
                if (index >= 0)
                {
                    content[index] = this;
                    return true;
                }
            }

            return false;
        }

        public virtual bool Delete()
        {
            return AnalysisStore.Contents.Any(content => content.RemoveAll(x => x.ID.ID == ID.ID && ID.ID > 0) > 0);
        }
    }

    public class AnalysisModel : AnalysisObject
    {
        public enum AxisLocationEnum
        {
            Undefined = -1,
            CENTROIDAL = 0,
            Center = 0,
            REFERENCE_AXIS_ECCENTRICITY_BY_NEUTRAL_AXIS = 1,
            ReferenceAxis = 2,
            BasedOnReferenceAxis = 3,
            ModelAxis = 4
        }

        public enum KeepAxisEnum
        {
            NOT_SET = 0,
            AXIS = 1
        }

        public AnalysisModel()
        {
            AnalysisObjectType = AnalysisObjectEnum.ANALYSIS_MODEL_OBJECT;
        }

        public string AnalysisEngine { get; set; } = string.Empty;

        public bool UseTrueCurvedMembers { get; set; }

        public AxisLocationEnum MemberAxislocation { get; set; }

        /// <summary>Adds a model of a new name; false when the name is taken.</summary>
        public override bool Insert()
        {
            if (string.IsNullOrEmpty(AnalysisModelName) || AnalysisStore.Find(AnalysisModelName) != null)
            {
                return false;
            }

            ID = ModelStore.NewIdentifier();
            AnalysisStore.Models.Add(this, new List<AnalysisObject>());
            return true;
        }

        /// <summary>Stores this object's settings as those of the model of its name.</summary>
        public override bool Modify()
        {
            var stored = AnalysisStore.Find(AnalysisModelName);
            if (stored == null)
            {
                return false;
            }

            if (!ReferenceEquals(stored, this))
            {
                CopySettings(this, stored);
            }

            return true;
        }

        /// <summary>Reads the settings of the model of this name into this object.</summary>
        public bool Select()
        {
            var stored = AnalysisStore.Find(AnalysisModelName);
            if (stored == null)
            {
                return false;
            }

            if (!ReferenceEquals(stored, this))
            {
                ID = stored.ID;
                CopySettings(stored, this);
            }

            return true;
        }

        /// <summary>
        /// The model's content by name: "AnalysisParts", "AnalysisNodes", "AnalysisNodeLinks",
        /// "AnalysisLoadCombinations" (as an AnalysisObjectEnumerator); default when there is none.
        /// </summary>
        public T GetPropertyValueOfType<T>(string propertyName)
        {
            var content = AnalysisStore.Content(AnalysisModelName);
            Type itemType;
            switch (propertyName)
            {
                case "AnalysisParts":
                    itemType = typeof(AnalysisPart);
                    break;
                case "AnalysisNodes":
                    itemType = typeof(AnalysisNode);
                    break;
                case "AnalysisNodeLinks":
                    itemType = typeof(AnalysisNodeLink);
                    break;
                case "AnalysisLoadCombinations":
                    itemType = typeof(AnalysisLoadCombination);
                    break;
                default:
                    return default(T);
            }

            if (content == null || !typeof(T).IsAssignableFrom(typeof(AnalysisObjectEnumerator)))
            {
                return default(T);
            }

            return (T)(object)new AnalysisObjectEnumerator(content.Where(x => itemType.IsInstanceOfType(x)).ToList());
        }

        private static void CopySettings(AnalysisModel from, AnalysisModel to)
        {
            to.AnalysisEngine = from.AnalysisEngine;
            to.UseTrueCurvedMembers = from.UseTrueCurvedMembers;
            to.MemberAxislocation = from.MemberAxislocation;
        }
    }

    public class AnalysisObjectSelector
    {
        /// <summary>Analysis models (ANALYSIS_MODEL_OBJECT), or the objects of one type in the model named (all models for "").</summary>
        public AnalysisObjectEnumerator GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum objectType, string analysisModelName)
        {
            if (objectType == AnalysisObject.AnalysisObjectEnum.ANALYSIS_MODEL_OBJECT)
            {
                return new AnalysisObjectEnumerator(AnalysisStore.Models.Keys.Cast<AnalysisObject>().ToList());
            }

            var contents = string.IsNullOrEmpty(analysisModelName)
                ? AnalysisStore.Contents
                : new[] { AnalysisStore.Content(analysisModelName) }.Where(x => x != null);
            return new AnalysisObjectEnumerator(contents.SelectMany(x => x).Where(x => x.AnalysisObjectType == objectType).ToList());
        }
    }

    public class AnalysisObjectEnumerator : IEnumerator
    {
        private readonly List<Identifier> analysisObjectIDs;
        private readonly List<AnalysisObject> _items;

        internal AnalysisObjectEnumerator(List<AnalysisObject> items)
        {
            _items = items;
            analysisObjectIDs = items.Select(x => x.ID).ToList();
        }

        /// <summary>Index of the current item.</summary>
        public int CurrentItem { get; private set; } = -1;

        public AnalysisObject Current => CurrentItem >= 0 && CurrentItem < _items.Count ? _items[CurrentItem] : null;

        object IEnumerator.Current => Current;

        public bool MoveNext() => ++CurrentItem < _items.Count;

        public void Reset() => CurrentItem = -1;

        public int GetSize() => _items.Count;
    }

    /// <summary>The analysis models, each with its content (parts, nodes, node links, load combinations).</summary>
    internal static class AnalysisStore
    {
        internal static Dictionary<AnalysisModel, List<AnalysisObject>> Models { get; } = new Dictionary<AnalysisModel, List<AnalysisObject>>();

        internal static IEnumerable<List<AnalysisObject>> Contents => Models.Values;

        internal static AnalysisModel Find(string analysisModelName)
        {
            return Models.Keys.FirstOrDefault(x => string.Equals(x.AnalysisModelName, analysisModelName, StringComparison.Ordinal));
        }

        /// <summary>The content of the model of this name; of the only model when no name is given.</summary>
        internal static List<AnalysisObject> Content(string analysisModelName)
        {
            if (string.IsNullOrEmpty(analysisModelName))
            {
                return Models.Count == 1 ? Models.Values.First() : null;
            }

            var model = Find(analysisModelName);
            return model == null ? null : Models[model];
        }

        /// <summary>
        /// Adds the part to each analysis model: an analysis part whose bar runs through a node at each point,
        /// the model's node at that position when there is one, else a new free node.
        /// </summary>
        internal static bool AddPart(Identifier partId, params Point[] points)
        {
            foreach (var model in Models.Keys.ToList())
            {
                var bar = new AnalysisBar();
                foreach (var point in points)
                {
                    var node = Models[model].OfType<AnalysisNode>().FirstOrDefault(x => x.Position.X == point.X && x.Position.Y == point.Y && x.Position.Z == point.Z);
                    if (node == null)
                    {
                        node = new AnalysisNode { AnalysisModelName = model.AnalysisModelName, Position = new Vector(point) };
                        node.Support.Support = Enumerable.Repeat(AnalysisSupport.SupportEnum.SUPPORT_FREE, 6).ToArray();
                        node.Insert();
                    }

                    bar.Positions.Add(new AnalysisPosition { Node = node });
                }

                var part = new AnalysisPart { AnalysisModelName = model.AnalysisModelName, PartID = partId };
                part.AnalysisBars.Add(bar);
                part.Insert();
            }

            return true;
        }
    }
}
