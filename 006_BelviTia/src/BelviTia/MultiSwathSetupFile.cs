/*
 * A data file of multi-swath setup records. It can wrap an existing path, start in memory with one
 * new record or none, and copy itself into another folder. Before saving, it snaps each live
 * record's reference to that record's first point.
 */
using BelviTia;

namespace BelviTia
{
	internal class MultiSwathSetupFile : DataFile
	{
		public MultiSwathSetupFile(string path, bool readOnly) : base(path, readOnly)
		{
			RecordType = V2Record.V2RecTypes.AutoGuidanceMultiSwathSetup;
		}

		public MultiSwathSetupFile(string path, string id, string name)
		{
			FilePath = path;
			IsReadOnly = false;
			IsLoaded = true;
			RecordType = V2Record.V2RecTypes.AutoGuidanceMultiSwathSetup;

			MultiSwathSetupRecord record = new MultiSwathSetupRecord(id, name);
			AddRecord(record, true);
		}

		public MultiSwathSetupFile(string path)
		{
			FilePath = path;
			IsReadOnly = false;
			IsLoaded = true;
			RecordType = V2Record.V2RecTypes.AutoGuidanceMultiSwathSetup;
		}

		public override DataFile Duplicate(string directory, bool flag = true)
		{
			// The copy keeps this file's name under directory; flag is not used.
			MultiSwathSetupFile copy = new MultiSwathSetupFile(System.IO.Path.Combine(directory, GetFileName()));
			copy.CopyRecordsFrom(this);
			return copy;
		}

		public override int EstimatedRecordSize()
		{
			return 100;
		}

		public MultiSwathSetupRecord GetSwath(int index)
		{
			// Gives null for an index at or past the count, or for a deleted record; a negative
			// index is not rejected here.
			if (GetRecordCount() > index)
			{
				V2Record record = Records[index];
				if (!record.IsDeleted())
				{
					return (MultiSwathSetupRecord)record;
				}
			}
			return null;
		}

		public int CountSwaths()
		{
			// Counts deleted records too, unlike GetSwath.
			return GetRecordCount();
		}

		public override bool ValidateFile()
		{
			if (GetRecordCount() == 0)
			{
				return false;
			}
			return true;
		}

		protected override void UpdateRecordsForSave()
		{
			for (int count = this.GetRecordCount(), index = 0; index < count; index++)
			{
				MultiSwathSetupRecord record = this.GetSwath(index);
				if (record != null)
				{
					record.SnapReferenceToFirstPoint();
				}
			}
		}
	}
}
