/*
 * Operations an exchange requires from a target product: opening or updating a file against a
 * project path, writing its model to a file, and checking for or deleting a project file.
 */
namespace Ralnelix.Structural.DataExchange.Interfaces
{
    public interface IProduct
    {
        bool OpenFile(string file, string projectPath);

        bool UpdateFile(string outputFile, string projectPath);  

        #region EXPORT

        void GetModel(string outputFile);

        #endregion

        #region IMPORT

        bool DeleteExistingProject(string outputFile);
        bool IsProjectFileExist(string outputFile);
        #endregion
    }
}
