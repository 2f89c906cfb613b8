// V2 Reference Date
using System;
using BelviTia;

namespace BelviTia
{
	/// <summary>
	/// Fixed-point date stored as year × 10000, so 20245000 is about the middle of 2024.
	/// </summary>
	internal class ReferenceDateRecord
	{
		protected ushort Version;

		protected uint ScaledDate;

		protected V2_ReferenceDateType DateType;

		protected byte Flag;

		protected byte[] Extra;

		public double GetVersion()
		{
			return Version;
		}

		public void SetVersion(double value)
		{
			Version = (ushort)value;
		}

		public DateTime GetDate()
		{
			// The year fraction is scaled over the days of that year, 365 or 366.
			double num = ScaledDate * 0.0001;
			int num2 = (int)num;
			double fraction = num - num2;
			long num3 = (long)(TicksInYear(num2) * fraction);
			DateTime result = new DateTime(num2, 1, 1);
			result = result.AddTicks(num3);
			return result;
		}

		public void SetDate(DateTime date)
		{
			// The fraction is elapsed ticks over the ticks of the year's days, as in GetDate, so it
			// stays below one. SetDate always sets the type to fixed.
			decimal num = (date - new DateTime(date.Year, 1, 1)).Ticks / (decimal)TicksInYear(date.Year);
			ScaledDate = (uint)((date.Year + num) * new decimal(10000));
			SetDateType(BelviTia.CNHV2ReferenceDateType.CNHV2FixedDate);
		}

		private static long TicksInYear(int year)
		{
			return TimeSpan.TicksPerDay * (DateTime.IsLeapYear(year) ? 366 : 365);
		}

		public V2_ReferenceDateType GetDateType()
		{
			return DateType;
		}

		public void SetDateType(BelviTia.CNHV2ReferenceDateType type)
		{
			DateType = (V2_ReferenceDateType)type;
		}

		public byte GetFlag()
		{
			return Flag;
		}
		
		public void SetFlag(bool value)
		{
			// Stored as 0 or 1.
			Flag = (byte)((value ? 1 : 0) & 1);
		}

		public enum V2_ReferenceDateType : byte
		{
			FixedDate,
			CurrentDate,
		}
	}
}
