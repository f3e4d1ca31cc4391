using System.Collections;
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData.Geometry;
namespace Ralnelix.Structural.Analysis.ModelData
{
	/// <summary>
	/// Summary description for ProjectCollectionBase.
	/// </summary>
	public abstract class ProjectCollectionBase : System.Collections.Generic.Dictionary<string, ProjectObjectBase>
	{
		/// <summary>
		/// Keyed by Name, and a duplicate name is ignored without any error, so a caller that
		/// reuses a name loses the new item and keeps the old one. A null item or a null Name
		/// throws when item.Name is read or used as a key.
		/// </summary>
		public void Add(ProjectObjectBase item)
		{
			if (!this.ContainsKey(item.Name))
				base.Add(item.Name, item);
		}

		/// <summary>
		/// This is a linear scan over all values. If several items share an id, the last one
		/// enumerated wins, and null is returned when no item has that id.
		/// </summary>
		public ProjectObjectBase this[int id]
		{
			get
			{
				ProjectObjectBase localItem = null;
				// The cast to the non-generic IEnumerator boxes the struct enumerator, so Reset
				// and MoveNext act on the same instance.
				System.Collections.IEnumerator localEnum = (System.Collections.IEnumerator)this.Values.GetEnumerator();
				localEnum.Reset();
				while (localEnum.MoveNext())
				{
					ProjectObjectBase currentElement = (ProjectObjectBase)localEnum.Current;
					if (currentElement.Id == id)
						localItem = currentElement;
				}


				return localItem;
			}


		}

		/// <summary>
		/// Gets the next id for this collection.
		/// </summary>
		/// <param name="id"></param>
		/// <returns>The given id for an empty collection, otherwise the highest id in the collection plus one.</returns>
		public int CheckAndGetId(int id)
		{
			int newId = id;

			// For a non-empty collection the argument is ignored. With ids 3 and 7 present, the
			// result is 8 whatever id was passed in.
			if (this.Count > 0)
				newId = this.Values.Max(e => e.Id) + 1;

			return newId;
		}

		/// <summary>
		/// Provides sorted collection
		/// Using: 
		/// foreach (MemberBase member in project.Members)
		///		member.ToString();
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// SortedList orders entries by key, which is the name, so enumeration follows string
			// order and not id order: "Member#00010" comes after "Member#00002" only because of
			// the zero padding. A new list is built on every call.
			SortedList sortedList = new SortedList(this);
			return sortedList.Values.GetEnumerator();
		}

	}
}
