/*
 * Holds a field name and the header text paired with it.
 */
namespace Ralnelix.Tek.Utilities
{
	public class Column
	{
		public Column()
		{
		}
		public string FieldName
		{
			get;
			set;
		}
		public string HeaderName
		{
			get;
			set;
		}
	}
}
