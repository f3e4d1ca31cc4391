/*
 * Options for drawing sections on slabs and for choosing which entities are included. Also holds
 * ProjectError codes for writing, reading and closing an XML file, with NoError at 0.
 */
namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    public enum SectionOnSlabDrawDirection
    {
        UprightToElement,
        ElementPlane,
        Xdirection,
        Ydirection,
        Zdirection,
        AccordingToResultService
    }

    public enum SelectionOfEntities
    {
        All,
        UserSelection,
        ByType
    }

    public enum ProjectError
    {
         NoError,
        UnableOpenXmlFileToWrite,
        UnableOpenXmlFileToRead,
        UnableClosedXmlFile
    }
}
