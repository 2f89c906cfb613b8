/*
 * Reads, writes and checksums a header made of an id, a checksum and the reference-date fields it
 * inherits. The checksum is computed over the bytes of an attached BoundaryPolygonsRecord.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using BelviTia;

namespace BelviTia
{
	internal class HeaderRecord : ReferenceDateRecord
	{
		protected uint RecordId;

		protected uint Checksum;

		private BoundaryPolygonsRecord source;

		/// <summary>
		/// Consumes 48 bytes in this order: id 4, checksum 4, version 2, scaled date 4, date type
		/// 1, flag 1, extra 32.
		/// </summary>
		public HeaderRecord(BinaryReader reader)
		{
			RecordId = reader.ReadUInt32();
			Checksum = reader.ReadUInt32();
			Version = reader.ReadUInt16();
			ScaledDate = reader.ReadUInt32();
			DateType = (V2_ReferenceDateType)reader.ReadByte();
			Flag = reader.ReadByte();
			Extra = reader.ReadBytes(32);
		}

		public HeaderRecord()
		{
			source = null;
		}

		/// <summary>
		/// Hides the base GetVersion and returns RecordId; SetVersion truncates, so 3.9 stores 3.
		/// </summary>
		public double GetVersion()
		{
			return RecordId;
		}

		public void SetVersion(double value)
		{
			RecordId = (uint)value;
		}

		public uint GetDate()
		{
			return ScaledDate;
		}

		/// <summary>
		/// Returns false whenever no source is attached, whatever the stored checksum.
		/// </summary>
		public bool IsChecksumValid()
		{
			bool valid = false;
			if (source != null)
			{
				valid = Checksum == ChecksumHelper.Compute(source.ToBytes());
			}
			return valid;
		}

		/// <summary>
		/// This hides the base GetDateType and returns the entry's size in bytes, by which
		/// BoundaryVehicleDatumRecord sizes the buffer it writes the entry into.
		/// </summary>
		public int GetDateType()
		{
			return 48;
		}

		public void UpdateChecksum()
		{
			if (source != null)
			{
				Checksum = ChecksumHelper.Compute(source.ToBytes());
			}
		}

		public void SetSource(BoundaryPolygonsRecord polygons)
		{
			source = polygons;
		}

		public void WriteTo(ref byte[] buffer)
		{
			// Writes 16 bytes, with the checksum refreshed from the source first; the 32 extra
			// bytes are not written, so the rest of the buffer keeps its contents.
			int offset = 0;
			BitConverter.GetBytes(RecordId).CopyTo(buffer, offset);
			offset += 4;
			UpdateChecksum();
			BitConverter.GetBytes(Checksum).CopyTo(buffer, offset);
			offset += 4;
			BitConverter.GetBytes(Version).CopyTo(buffer, offset);
			offset += 2;
			BitConverter.GetBytes(ScaledDate).CopyTo(buffer, offset);
			offset += 4;
			buffer[offset] = (byte)DateType;
			offset++;
			buffer[offset] = Flag;
			offset++;
		}

		public byte[] ToBytes()
		{
			int offset = 0;
			// Only the first 12 of the 44 bytes are filled and the checksum is left out; the rest
			// stay zero.
			byte[] bytes = new byte[44];
			BitConverter.GetBytes(RecordId).CopyTo(bytes, offset);
			offset += 4;
			BitConverter.GetBytes(Version).CopyTo(bytes, offset);
			offset += 2;
			BitConverter.GetBytes(ScaledDate).CopyTo(bytes, offset);
			offset += 4;
			bytes[offset] = (byte)DateType;
			offset++;
			bytes[offset] = Flag;
			offset++;
			return bytes;
		}
	}
}
