/*
 * Converts a list of ADAPT notes into job instructions, one per note and in the same order. Each
 * instruction takes its name from the note's description and its content from the note's nested
 * value. Its timestamp comes from the note's first timestamp through the injected date mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class JobInstructionsMapper : IJobNoteMapper
	{
		private readonly IDateTimeMapper _dateTimeMapper;

		public JobInstructionsMapper()
			: this(new DateTimeMapper())
		{
		}

		public JobInstructionsMapper(IDateTimeMapper dateTimeMapper)
		{
			_dateTimeMapper = dateTimeMapper;
		}

		public List<JobInstruction> Map(List<Note> notes)
		{
			// A null list gives an empty list here, not null.
			if (notes == null)
			{
				return new List<JobInstruction>();
			}

			return notes.Select(Map).ToList();
		}

		private JobInstruction Map(Note note)
		{
			return new JobInstruction
			{
				Active = true,
				TimeStamp = FindAndMapTimeStamp(note),
				Name = note.Description,
				LastModified = DateTime.Today,
				Content = GetJobNoteValue(note) ? note.Value.Value.Value : String.Empty
			};
		}

		/// <summary>
		/// True only when both the note's value and its inner value are present. Otherwise the
		/// content falls back to an empty string instead of dereferencing null.
		/// </summary>
		private static bool GetJobNoteValue(Note note)
		{
			return note.Value != null && note.Value.Value != null;
		}

		private DateTime FindAndMapTimeStamp(Note note)
		{
			// An empty timestamp list gives today's date. Otherwise only the first timestamp is
			// mapped, read as recorded time, and a null result from the mapper becomes
			// default(DateTime).
			if (!note.TimeStamps.Any())
			{
				return DateTime.Today;
			}

			return _dateTimeMapper.Map(note.TimeStamps.First(), AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.RecordedTime).GetValueOrDefault();
		}
	}
}
