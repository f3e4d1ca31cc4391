// Stand-in for the CAD host's Open API: Tekla.Structures.Model.UI.ModelObjectSelector (the user's selection in the model).
using System.Collections;
using System.Linq;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        /// <summary>The selected objects that are still in the model.</summary>
        public ModelObjectEnumerator GetSelectedObjects()
        {
            return new ModelObjectEnumerator(ModelStore.Objects.Where(x => ModelStore.Selected.Contains(x.Identifier.ID)).ToList());
        }

        /// <summary>Makes the given model objects the selection; false if one of them is not in the model.</summary>
        public bool Select(ArrayList objectsToSelect)
        {
            var found = objectsToSelect.Cast<ModelObject>().Select(x => ModelStore.Find(x.Identifier)).ToList();
            ModelStore.Selected.Clear();
            foreach (var modelObject in found.Where(x => x != null))
            {
                ModelStore.Selected.Add(modelObject.Identifier.ID);
            }

            return found.All(x => x != null);
        }
    }
}
