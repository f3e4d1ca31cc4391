/*
 * Result codes for XML file access, with NoError as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ProjectError:int
	{
		NoError,
		UnableOpenXmlFileToWrite,
		UnableOpenXmlFileToRead,
		UnableClosedXmlFile
	}
}
