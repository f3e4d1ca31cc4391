// Stand-in for the CAD host's Open API: Tekla.Structures.Model.UI.ModelObjectSelector (the user's selection in the model).
using System.Collections.Generic;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        /// <summary>The selected objects: none, as no user selects in the stand-in.</summary>
        public ModelObjectEnumerator GetSelectedObjects() => new ModelObjectEnumerator(new List<ModelObject>());
    }
}
