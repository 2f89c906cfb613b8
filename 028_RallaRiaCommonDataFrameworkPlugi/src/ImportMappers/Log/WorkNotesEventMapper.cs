/*
 * Turns a task's comment into at most one work-notes log event, stamped with the given time,
 * identified by the task's id and carrying the comment text under the "notes" key.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class WorkNotesEventMapper : IWorkNotesEventMapper
    {
        public List<EventItem> Map(Task task, DateTime timeStamp)
        {
            // A null task, a null comment or a comment of only whitespace gives an empty list; the
            // trim is used only for this test, so the stored note keeps its original spacing.
            if (string.IsNullOrEmpty(task?.Comment?.Trim()))
            {
                return new List<EventItem>();
            }
            return new List<EventItem>
            {
                new EventItem(0)
                 {
                     EventType = EventType.WorkNotes,
                     TimeStamp = timeStamp,
                     EventIdentifiers = EventIdentifiersMap(task),
                     EventAttribute = EventAttributeMap(task)
                 }
            };
          }

        private static EventAttribute EventAttributeMap(Task task)
        {
            return new EventAttribute
            {
                StringParams = new List<StringParam>
                {
                    new StringParam
                    {
                        // The comment is stored as written, not trimmed.
                        Key = "notes",
                        Value = task.Comment
                    }
                }
            };
        }

        private static List<EventIdentifier> EventIdentifiersMap(Task task)
        {
            // The task's id, as a string, is the event's only identifier.
            return new List<EventIdentifier>
            {
                new EventIdentifier {EventIdentifierType = EventIdentifierType.TaskId, EventIdentifierValue = task.Id.ToString()}
            };
        }
    }
}
