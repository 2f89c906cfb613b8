using BelviTia;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the library's collections: a list of items, read 0-based through Entry/get_Entry and
/// 1-based through the indexer, as the collection interfaces describe.
/// </summary>
internal class DataCollectionBase<T> : IEnumerable
{
	protected List<T> lo = new List<T>();

	public int Count => lo.Count;

	public T this[int Index] => lo[Index - 1];

	public T Entry(int Index)
	{
		return lo[Index];
	}

	public T get_Entry(int Index)
	{
		return lo[Index];
	}

	/// <summary>The first item that matches; found is left as it was when there is none.</summary>
	protected bool Find(System.Func<T, bool> match, ref T found)
	{
		foreach (T item in lo)
		{
			if (match(item))
			{
				found = item;
				return true;
			}
		}
		return false;
	}

	public void c(T item)
	{
		lo.Add(item);
	}

	/// <summary>Releases the items (a dataset freeing its samples).</summary>
	public void b()
	{
		lo.Clear();
	}

	public void Add(T item)
	{
		lo.Add(item);
	}

	public IEnumerator GetEnumerator()
	{
		return lo.GetEnumerator();
	}
}
