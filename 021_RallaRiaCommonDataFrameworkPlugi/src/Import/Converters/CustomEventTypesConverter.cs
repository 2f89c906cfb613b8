/*
 * Maps GUID strings that identify custom log events to EventType values through a static lookup
 * table, falling back to EventType.Undefined for input that is unparsable or not in the table.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters
{
    public class CustomEventTypesConverter {

        /// <summary>
        /// Keys are Guid values rather than strings, so lookups ignore braces and letter case. The
        /// dictionary is public, static and writable, so entries added or replaced elsewhere affect
        /// every later lookup.
        /// </summary>
        public static Dictionary<Guid, EventType> customEventTypesDictionary =
            new Dictionary<Guid, EventType> {
                { Guid.Parse("{3bc0e979-0434-4c1f-b6ef-08217d7972a2}"), EventType.BoxAdjustment},
                { Guid.Parse("{9cd0412a-c133-11ea-b3de-0242ac130004}"), EventType.SaveTriggeredByUser},
                { Guid.Parse("{daeb3809-ccb5-4a2e-ad4d-14df3110cb3b}"), EventType.ReaderFeedCalibration},
                { Guid.Parse("{7d4cc6c0-d826-4a5a-a7ba-d365477fd4b5}"), EventType.ReaderHeadPositionOffset},
                { Guid.Parse("{4d2f37df-631a-406a-8ad3-f3e47dcef581}"), EventType.ReaderSizeAndCorrection},
                { Guid.Parse("{bcf7327c-fbac-40f2-9397-6455dbb8f25e}"), EventType.SoftKeyPressed},
                { Guid.Parse("{4df9fcdc-8ee0-4c13-ae17-2f9281dc63a0}"), EventType.WspeedReaderCorrection},
                { Guid.Parse("{8a8f274a-1afe-4a3d-a6a5-10320dd75899}"), EventType.WspeedReaderHeadExtensionOffset},
                { Guid.Parse("{dc753237-cc0e-41b4-9a6b-c04919fe1123}"), EventType.WspeedReaderFeedCalibration},
            };

        /// <summary>
        /// Parsing first lets differently formatted strings match. For example,
        /// "BCF7327C-FBAC-40F2-9397-6455DBB8F25E" without braces parses to the same Guid as the
        /// SoftKeyPressed key and returns SoftKeyPressed. Guid.TryParse returns false for null or
        /// malformed text, so such input yields Undefined instead of throwing.
        /// </summary>
        public static EventType GetCustomEventType(string eventTypeGuid)
        {
            if (Guid.TryParse(eventTypeGuid, out Guid guid))
            {
                if (customEventTypesDictionary.ContainsKey(guid))
                {
                    return customEventTypesDictionary[guid];
                }
                else
                {
                    return EventType.Undefined;
                }
            }
            return EventType.Undefined;
        }

    }
}
