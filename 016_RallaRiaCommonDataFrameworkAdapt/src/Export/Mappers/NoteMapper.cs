/*
 * Turns job instructions, or a single comment string, into ADAPT notes. Each job instruction
 * becomes a note with its name as the description, its timestamp mapped as a recorded-time scope,
 * and its content as the value of an enumerated value.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class NoteMapper : INoteMapper
    {
        private readonly ITimeScopeMapper _timeScopeMapper;

        public NoteMapper() :
            this(new TimeScopeMapper())
        {
        }

        public NoteMapper(ITimeScopeMapper timeScopeMapper)
        {
            _timeScopeMapper = timeScopeMapper;
        }

        public List<Note> Map(List<JobInstruction> jobInstructions, Catalog catalog)
        {
            // A null list gives an empty list, not null, and null instructions are skipped.
            return jobInstructions?.Where(x => x != null).Select(x => Map(x, catalog)).ToList() ?? new List<Note>();
        }

        public List<Note> Map(string comment)
        {
            // Unlike the list overload, a null comment returns null; any other string, including
            // an empty one, gives a one-note list.
            if (comment == null)
            {
                return null;
            }
            return new List<Note>
                    {
                        new Note
                         {
                            Description = comment
                         }
                    };
        }

        private Note Map(JobInstruction jobInstruction, Catalog catalog)
        {
            var note = new Note
                       {
                           Description = jobInstruction.Name,
                           TimeStamps = new List<TimeScope>
                                        {
                                            _timeScopeMapper.Map(jobInstruction.TimeStamp, catalog, DateContextEnum.RecordedTime),
                                        },
                           Value = new EnumeratedValue
                                    {
                                        Value = new EnumerationMember
                                                {
                                                    Value = jobInstruction.Content
                                                }
                                    },
                       };
            return note;
        }
    }
}
