/*
 * Shared text encoding, fetched by a name held in the string resources when the class is first
 * used.
 */
using System.Text;

using BelviTia;

namespace BelviTia
{
	internal class TextEncodings
	{
		public static Encoding Default = Encoding.GetEncoding(StringResources.LookupString(8608));
	}
}
