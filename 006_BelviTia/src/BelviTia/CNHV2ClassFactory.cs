namespace BelviTia
{
	/// <summary>
	/// Entry point of the library: hands out a card object for a vendor licence key. The rule the
	/// key is checked against is not in this source, so the check stays in force and refuses every
	/// key: the card comes back null and the call returns false (both callers, 004 and 032, test
	/// for null).
	/// </summary>
	public static class CNHV2ClassFactory
	{
		public static bool CreateInstanceLic(string key, out ICNHV2Card card)
		{
			card = null;
			return false;
		}

		public static bool CreateInstanceLic(string key, out ICNHV2SetupCard card)
		{
			card = null;
			return false;
		}
	}
}
