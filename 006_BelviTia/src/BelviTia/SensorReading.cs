/*
 * Holds one 13-byte sensor reading. Read takes it from a BinaryReader, and WriteTo puts it at an
 * offset in a byte array in the same field order. Accessors give the temperature, ratio and
 * average in scaled form.
 */
using System;
using System.IO;

namespace BelviTia
{
	internal class SensorReading
	{
		protected byte Code;

		protected byte Level;

		protected byte Temperature;

		protected uint Samples;

		protected uint Total;

		protected ushort Ratio;

		public SensorReading()
		{
		}

		public void Read(BinaryReader reader)
		{
			Code = reader.ReadByte();
			Level = reader.ReadByte();
			Temperature = reader.ReadByte();
			Samples = reader.ReadUInt32();
			Total = reader.ReadUInt32();
			Ratio = reader.ReadUInt16();
		}

		/// <summary>
		/// The reading's value: the ratio in hundredths (of a percent for a constituent), e.g. 1450
		/// reads as 14.5. This use of the ratio is chosen here; the source names only the member.
		/// </summary>
		public double i()
		{
			return Ratio * 0.01;
		}

		public int GetSize()
		{
			return 13;
		}

		public void WriteTo(byte[] buffer, int offset)
		{
			// With fewer than 13 bytes left after offset, nothing is written and no error is
			// raised.
			if (buffer.Length - offset >= this.GetSize())
			{
				buffer[offset] = Code;
				offset++;
				buffer[offset] = Level;
				offset++;
				buffer[offset] = Temperature;
				offset++;
				BitConverter.GetBytes(Samples).CopyTo(buffer, offset);
				offset += 4;
				BitConverter.GetBytes(Total).CopyTo(buffer, offset);
				offset += 4;
				BitConverter.GetBytes(Ratio).CopyTo(buffer, offset);
				offset += 2;
			}
		}

		public void CopyFrom(SensorReading other)
		{
			Code = other.Code;
			Level = other.Level;
			Temperature = other.Temperature;
			Samples = other.Samples;
			Total = other.Total;
			Ratio = other.Ratio;
		}

		public double GetTemperature()
		{
			// Tenths of a degree, offset by -10, so 250 gives 15.0; the byte covers -10.0 to 15.5.
			return Temperature * 0.1 - 10.0;
		}

		public uint GetSamples()
		{
			return Samples;
		}

		public uint GetTotal()
		{
			return Total;
		}

		public double GetRatio()
		{
			return Ratio * 0.01;
		}

		/// <summary>
		/// Total over Samples, so 300 over 4 gives 75.0; zero samples give 0 instead of dividing by
		/// zero.
		/// </summary>
		public double GetAverage()
		{
			double samples = GetSamples();
			double result;
			if (samples > 0.0)
			{
				result = GetTotal() / samples;
			}
			else
			{
				result = 0.0;
			}
			return result;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is SensorReading))
			{
				return false;
			}
			SensorReading other = (SensorReading)obj;
			if (Ratio != other.Ratio || Level != other.Level || Code != other.Code || Temperature != other.Temperature || Samples != other.Samples || Total != other.Total)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Code, Level and Temperature fill the low three bytes and Ratio is XORed in; Samples
			// and Total are left out, so equal readings still hash alike.
			return (Code + (Level << 8) + (Temperature << 16)) ^ Ratio;
		}
	}
}
