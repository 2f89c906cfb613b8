/*
 * A data file holding one swath setup record. It can wrap an existing path, start in memory from a
 * given or new record, or copy itself into another folder. Save here returns the first record that
 * is not deleted. ValidateFile checks that record, and UpdateRecordsForSave snaps it to its first
 * point.
 */
using System;

using BelviTia;

namespace BelviTia
{
	internal class SwathSetupFile : DataFile
	{
		public SwathSetupFile(string path, bool readOnly) : base(path, readOnly)
		{
			RecordType = V2Record.V2RecTypes.AutoGuidanceSwathSetup;
		}

		public SwathSetupFile(string path, SwathSetup setup, bool update)
		{
			FilePath = path;
			IsReadOnly = false;
			IsLoaded = true;
			RecordType = V2Record.V2RecTypes.AutoGuidanceSwathSetup;
			this.AddRecord(setup, update);
		}

		public SwathSetupFile(string path, string id, string name)
		{
			FilePath = path;
			IsReadOnly = false;
			IsLoaded = true;
			RecordType = V2Record.V2RecTypes.AutoGuidanceSwathSetup;
			SwathSetup setup = new SwathSetup(id, name);
			this.AddRecord(setup, true);
		}

		/// <summary>
		/// Empty file used by Duplicate, which then copies the records in.
		/// </summary>
		private SwathSetupFile(string path)
		{
			FilePath = path;
			IsReadOnly = false;
			IsLoaded = true;
			RecordType = V2Record.V2RecTypes.AutoGuidanceSwathSetup;
		}

		public override DataFile Duplicate(string directory, bool flag = true)
		{
			SwathSetupFile copy = new SwathSetupFile(System.IO.Path.Combine(directory, GetFileName()));
			copy.CopyRecordsFrom(this);
			return copy;
		}

		public override int EstimatedRecordSize()
		{
			return 100;
		}

		public SwathSetup Save()
		{
			try
			{
				int count = GetRecordCount();
				if (count > 0)
				{
					for (int index = 0; index < count; index++)
					{
						V2Record record = Records[index];
						if (!record.IsDeleted())
						{
							return (SwathSetup)record;
						}
					}
				}
				return null;
			}
			catch (Exception)
			{
				// Any exception while reading records is counted in SkippedCount and returns null.
				SkippedCount++;
				return null;
			}
		}

		public override bool ValidateFile()
		{
			// Valid only with exactly one record, not deleted, whose name and id pass the SUID
			// check, whose timestamp year is 1999 to 2050 inclusive, and which has at least 2
			// points.
			if (GetRecordCount() != 1)
			{
				return false;
			}
			SwathSetup setup = Save();
			if (setup == null)
			{
				return false;
			}
			if (!V2_SUID.IsSUIDValid(setup.GetName()))
			{
				return false;
			}
			if (!V2_SUID.IsSUIDValid(setup.GetIdString()))
			{
				return false;
			}
			DateTime timestamp = setup.GetTimestamp();
			if (timestamp.Year < 1999 || timestamp.Year > 2050)
			{
				return false;
			}
			setup.Points().GetPointCount();
			if (setup.Points().GetPointCount() < 2)
			{
				return false;
			}
			return true;
		}

		protected override void UpdateRecordsForSave()
		{
			SwathSetup setup = Save();
			if (setup != null)
			{
				setup.SnapReferenceToFirstPoint();
			}
		}
	}
}
