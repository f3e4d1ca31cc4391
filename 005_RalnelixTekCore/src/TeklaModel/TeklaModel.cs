/*
 * Caches the connected CAD model's objects, both all objects and the current selection, as
 * dictionaries keyed by identifier ID and as lists grouped by runtime type name. Each getter fills
 * its cache on its first call and returns the same instance after that. The grouped lists are
 * built from the dictionaries, so both views match until Clear drops all four caches and the next
 * call reads the model again.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.TeklaModel
{
    /// <summary>
    /// The connected CAD model and its objects, read once and kept until Clear runs. Objects are
    /// grouped by their type name (a TeklaModelObject named "Beam" holds the beams).
    /// </summary>
    public class TeklaModel
    {
        private static TeklaModel _instance;

        /// <summary>
        /// Null means not yet read; the getters below set these and Clear resets them.
        /// </summary>
        private List<TeklaModelObject> _objects;
        private List<TeklaModelObject> _selectedObjects;
        private Dictionary<int, ModelObject> _objectsDictionary;
        private Dictionary<int, ModelObject> _selectedObjectsDictionary;

        public static TeklaModel Instance => _instance ?? (_instance = new TeklaModel());

        /// <summary>
        /// The model, or null when the CAD host does not answer.
        /// </summary>
        public Model Model
        {
            // Each read creates a new Model and checks its connection, so callers get null rather
            // than a disconnected model.
            get
            {
                var model = new Model();
                return model.GetConnectionStatus() ? model : null;
            }
        }

        public void Clear()
        {
            _objects = null;
            _selectedObjects = null;
            _objectsDictionary = null;
            _selectedObjectsDictionary = null;
        }

        public List<TeklaModelObject> GetObjects()
        {
            return _objects ?? (_objects = Group(GetObjectsDictionary().Values));
        }

        public List<TeklaModelObject> GetSelectedObjects()
        {
            return _selectedObjects ?? (_selectedObjects = Group(GetSelectedObjectsDictionary().Values));
        }

        public Dictionary<int, ModelObject> GetObjectsDictionary()
        {
            // When Model is null the enumerator is null, and the cache becomes an empty dictionary
            // that stays cached until Clear.
            return _objectsDictionary ?? (_objectsDictionary = ToDictionary(Model?.GetModelObjectSelector().GetAllObjects()));
        }

        public Dictionary<int, ModelObject> GetSelectedObjectsDictionary()
        {
            // The selection comes from the UI selector, which is read only after the connection
            // check.
            return _selectedObjectsDictionary ?? (_selectedObjectsDictionary =
                ToDictionary(Model == null ? null : new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects()));
        }

        public long GetObjectsCount()
        {
            return GetObjectsDictionary().Count;
        }

        public long GetSelectedObjectsCount()
        {
            return GetSelectedObjectsDictionary().Count;
        }

        private static Dictionary<int, ModelObject> ToDictionary(ModelObjectEnumerator enumerator)
        {
            var objects = new Dictionary<int, ModelObject>();
            while (enumerator != null && enumerator.MoveNext())
            {
                var modelObject = enumerator.Current;
                // Null entries are skipped, and the first object seen with a given ID wins.
                if (modelObject != null && !objects.ContainsKey(modelObject.Identifier.ID))
                {
                    objects.Add(modelObject.Identifier.ID, modelObject);
                }
            }

            return objects;
        }

        private static List<TeklaModelObject> Group(IEnumerable<ModelObject> modelObjects)
        {
            // Example: two Beam objects and one ContourPlate give two entries, named "Beam" and
            // "ContourPlate".
            return modelObjects.GroupBy(x => x.GetType().Name).Select(g =>
            {
                var teklaModelObject = new TeklaModelObject { Name = g.Key };
                foreach (var modelObject in g)
                {
                    teklaModelObject.AddToList(modelObject);
                }

                // Refresh runs once for each group, after all its objects have been added.
                teklaModelObject.Refresh();
                return teklaModelObject;
            }).ToList();
        }
    }
}
