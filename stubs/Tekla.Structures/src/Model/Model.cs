// Stand-in for the CAD host's Open API: Tekla.Structures.Model.Model, ModelInfo, ModelObjectSelector, ModelObjectEnumerator.
// The host's model is held in memory (ModelStore); every Model instance sees the same one.
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Model
{
    public class Model
    {
        /// <summary>The host is always running in the stand-in.</summary>
        public bool GetConnectionStatus() => true;

        public ModelInfo GetInfo() => ModelStore.Info;

        /// <summary>Changes are applied to the in-memory model at once; there is nothing left to send.</summary>
        public bool CommitChanges() => true;

        public ModelObjectSelector GetModelObjectSelector() => new ModelObjectSelector();
    }

    /// <summary>Name and folder of the open model (set them to point the model at a folder).</summary>
    public class ModelInfo
    {
        public string ModelName { get; set; } = string.Empty;

        public string ModelPath { get; set; } = string.Empty;
    }

    public class ModelObjectSelector
    {
        /// <summary>Every object in the model, in insertion order.</summary>
        public ModelObjectEnumerator GetAllObjects() => new ModelObjectEnumerator(ModelStore.Objects.ToList());
    }

    public class ModelObjectEnumerator : ListEnumerator<ModelObject>
    {
        internal ModelObjectEnumerator(List<ModelObject> items)
            : base(items)
        {
        }
    }

    /// <summary>The in-memory model: objects by ID and the model's info.</summary>
    internal static class ModelStore
    {
        private static readonly Dictionary<int, ModelObject> ById = new Dictionary<int, ModelObject>();
        private static int _lastId;

        internal static ModelInfo Info { get; } = new ModelInfo();

        internal static IEnumerable<ModelObject> Objects => ById.Values;

        /// <summary>Another model becomes the open one: empty.</summary>
        internal static void Open(string modelName, string modelPath)
        {
            ById.Clear();
            Info.ModelName = modelName;
            Info.ModelPath = modelPath;
        }

        internal static Identifier NewIdentifier() => new Identifier(++_lastId, System.Guid.NewGuid());

        internal static ModelObject Find(Identifier identifier)
        {
            if (identifier == null)
            {
                return null;
            }

            if (identifier.ID > 0 && ById.TryGetValue(identifier.ID, out var found))
            {
                return found;
            }

            return identifier.GUID == System.Guid.Empty ? null : ById.Values.FirstOrDefault(x => x.Identifier.GUID == identifier.GUID);
        }

        internal static bool Insert(ModelObject modelObject)
        {
            if (Find(modelObject.Identifier) != null)
            {
                return false;
            }

            modelObject.Identifier = NewIdentifier();
            ById.Add(modelObject.Identifier.ID, modelObject);
            return true;
        }

        /// <summary>Replaces the stored object of the same identity by this one.</summary>
        internal static bool Modify(ModelObject modelObject)
        {
            var stored = Find(modelObject.Identifier);
            if (stored == null)
            {
                return false;
            }

            modelObject.Identifier = stored.Identifier;
            ById[stored.Identifier.ID] = modelObject;
            return true;
        }

        internal static bool Delete(ModelObject modelObject)
        {
            var stored = Find(modelObject.Identifier);
            if (stored == null)
            {
                return false;
            }

            ById.Remove(stored.Identifier.ID);
            foreach (var child in ById.Values.Where(x => x.Owner != null && Find(x.Owner.Identifier) == null).ToList())
            {
                Delete(child);
            }

            return true;
        }
    }
}
