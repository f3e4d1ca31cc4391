// Stand-in for the CAD host's Open API: Tekla.Structures.Model.ModelHandler (open or create a model folder).
using System.IO;

namespace Tekla.Structures.Model
{
    public class ModelHandler
    {
        /// <summary>Opens an existing model folder as the (empty) in-memory model.</summary>
        public bool Open(string modelFolder, bool saveCurrentModel)
        {
            if (!Directory.Exists(modelFolder))
            {
                return false;
            }

            ModelStore.Open(Path.GetFileName(modelFolder.TrimEnd(Path.DirectorySeparatorChar)), modelFolder);
            return true;
        }

        /// <summary>Creates the model folder and opens it; false when it exists already.</summary>
        public bool CreateNewSingleUserModel(string modelName, string modelFolder, string modelTemplate)
        {
            if (Directory.Exists(modelFolder))
            {
                return false;
            }

            Directory.CreateDirectory(modelFolder);
            ModelStore.Open(modelName, modelFolder);
            return true;
        }
    }
}
