/*
 * Stores a date and time as six bytes, with the year kept as an offset from 1970. It converts to
 * and from DateTime, gives a 6-byte array, and compares by value.
 */
using System;

namespace BelviTia
{
	internal class CompactTimestamp
	{
		public byte YearOffset;

		public byte Month;

		public byte Day;

		public byte Hour;

		public byte Minute;

		public byte Second;

		public CompactTimestamp()
		{
		}

		public CompactTimestamp(byte yearOffset, byte month, byte day, byte hour, byte minute, byte second)
		{
			YearOffset = yearOffset;
			Month = month;
			Day = day;
			Hour = hour;
			Minute = minute;
			Second = second;
		}

		public CompactTimestamp(CompactTimestamp other)
		{
			YearOffset = other.YearOffset;
			Month = other.Month;
			Day = other.Day;
			Hour = other.Hour;
			Minute = other.Minute;
			Second = other.Second;
		}

		public CompactTimestamp(DateTime time)
		{
			// A byte holds offsets 0 to 255, so years 1970 to 2225 round-trip; for example, 2024
			// is stored as 54.
			YearOffset = (byte)(time.Year - 1970);
			Month = (byte)time.Month;
			Day = (byte)time.Day;
			Hour = (byte)time.Hour;
			Minute = (byte)time.Minute;
			Second = (byte)time.Second;
		}

		public DateTime ToDateTime()
		{
			int yearOffset = YearOffset;
			int monthValue;
			// A zero month or day becomes 1, so an all-zero timestamp converts to 1 January 1970
			// instead of throwing; other out-of-range fields still make the DateTime constructor
			// throw.
			if (Month != 0)
			{
				monthValue = Month;
			}
			else
			{
				monthValue = 1;
			}
			int month = monthValue;
			int dayValue;
			if (Day != 0)
			{
				dayValue = Day;
			}
			else
			{
				dayValue = 1;
			}
			int day = dayValue;
			int hour = Hour;
			int minute = Minute;
			int second = Second;
			return new DateTime(yearOffset + 1970, month, day, hour, minute, second);
		}

		public int GetSize()
		{
			return 6;
		}

		public byte[] ToBytes()
		{
			return new byte[6] { YearOffset, Month, Day, Hour, Minute, Second };
		}

		public override bool Equals(object obj)
		{
			if (!(obj is CompactTimestamp))
			{
				return false;
			}
			CompactTimestamp other = (CompactTimestamp)obj;
			if (other.YearOffset != YearOffset)
			{
				return false;
			}
			if (other.Month != Month)
			{
				return false;
			}
			if (other.Day != Day)
			{
				return false;
			}
			if (other.Hour != Hour)
			{
				return false;
			}
			if (other.Minute != Minute)
			{
				return false;
			}
			if (other.Second != Second)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Joins the six values as decimal text, so 54, 1, 2, 3, 4, 5 gives "5412345";
			// different timestamps can share a string, but equal ones always hash the same.
			return (YearOffset.ToString() + Month + Day + Hour + Minute + Second).GetHashCode();
		}
	}
}
