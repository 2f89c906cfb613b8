using System;

namespace BelviTia
{
	/// <summary>
	/// The library's own string table (card file and folder names, record signatures, messages),
	/// looked up by id. The table is hidden in this source and is not rebuilt here: every lookup
	/// throws, so a job that needs one of these strings stops at that point (README lists them).
	/// </summary>
	internal static class StringResources
	{
		public static string LookupString(int id)
		{
			throw new HiddenStringException(id);
		}
	}

	/// <summary>
	/// Thrown by StringResources.LookupString: the string with this id is hidden in this source.
	/// </summary>
	public class HiddenStringException : NotSupportedException
	{
		public int Id { get; }

		public HiddenStringException(int id) : base("Hidden library string " + id + " is not in this source.")
		{
			Id = id;
		}
	}
}
