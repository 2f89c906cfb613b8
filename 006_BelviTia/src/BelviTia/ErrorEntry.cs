/*
 * One logged error, pairing a numeric code with its message text.
 */
namespace BelviTia
{
	internal class ErrorEntry
	{
		public long Code;

		public string Message;
	}
}
