/*
 * Carries a numeric card error code and its message text; the text is either passed in or looked
 * up through StringResources for codes 4000 to 4002.
 */
using System;
using System.Collections.Generic;

using BelviTia;

namespace BelviTia
{
	internal class CardException : Exception
	{
		public string ErrorText;

		public uint ErrorCode;

		private Dictionary<uint, string> messages = new Dictionary<uint, string> { 
			{ 4000U, StringResources.LookupString(8637) },
			{ 4001U, StringResources.LookupString(8263) },
			{ 4002U, StringResources.LookupString(8277) }
		};

		public CardException(uint code, string message)
		{
			this.ErrorCode = code;
			this.ErrorText = message;
			throw new Exception(this.ErrorText);
		}

		public CardException(uint code)
		{
			this.messages = new Dictionary<uint, string> {
				{ 4000U, StringResources.LookupString(8314) },
				{ 4001U, StringResources.LookupString(8204) },
				{ 4002U, StringResources.LookupString(8210) }
			};
			this.ErrorCode = code;
			// Only codes 4000, 4001 and 4002 have entries, so any other code makes this indexer
			// throw KeyNotFoundException.
			this.ErrorText = this.messages[this.ErrorCode];
			throw new Exception(this.ErrorText);
		}
	}
}
