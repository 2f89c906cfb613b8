/*
 * Turns a card into a browsable tree of CardModelItem nodes, and later resolves any node back to
 * its detail data. GetCardModelItems asks the card model factory for the card at a path and builds
 * one LogFile node per log file. Each LogFile node gets six children: a session context node and
 * five stream nodes, and each stream node lists its own sub-items. Every node records the card
 * path, a Type string and an Id or Name. GetDetails rebuilds the card model from that path and
 * uses those strings to pick which stream factory supplies the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw
{
    public class RawDataConverter : IRawDataConverter
    {
        /// <summary>
        /// Supplies the card model whose LogFiles both public methods walk. GetDetails calls Create
        /// again on every call instead of reusing an earlier model.
        /// </summary>
        private readonly ICardModelFactory _cardModelFactory;
        /// <summary>
        /// Each of the five stream factories serves one stream node type and one child type in
        /// GetDetails, e.g. this one serves ValueStream and WorkingData.
        /// </summary>
        private readonly IValueStreamFactory _valueStreamFactory;
        private readonly ILatLonPairStreamFactory _latLonPairStreamFactory;
        private readonly ILatLonStreamFactory _latLonStreamFactory;
        private readonly IStatusStreamFactory _statusStreamFactory;
        private readonly IEventStreamFactory _eventStreamFactory;

        /// <summary>
        /// Wires in the concrete factories; the other constructor accepts any implementations of
        /// the same interfaces.
        /// </summary>
        public RawDataConverter() : this(new CardModelFactory(), new ValueStreamFactory(), new LatLonPairStreamFactory(), new LatLonStreamFactory(), new StatusStreamFactory(), new EventStreamFactory()) { }

        /// <summary>
        /// Stores the factories as given, with no null checks, so a null argument only fails when
        /// that factory is first used.
        /// </summary>
        public RawDataConverter(ICardModelFactory cardModelFactory, IValueStreamFactory valueStreamFactory, ILatLonPairStreamFactory latLonPairStreamFactory, ILatLonStreamFactory latLonStreamFactory, IStatusStreamFactory statusStreamFactory, IEventStreamFactory eventStreamFactory)
        {
            _cardModelFactory = cardModelFactory;
            _valueStreamFactory = valueStreamFactory;
            _latLonPairStreamFactory = latLonPairStreamFactory;
            _latLonStreamFactory = latLonStreamFactory;
            _statusStreamFactory = statusStreamFactory;
            _eventStreamFactory = eventStreamFactory;
        }

        /// <summary>
        /// Returns one LogFile node per log file, in the order the card model lists them; an empty
        /// LogFiles collection gives an empty list.
        /// </summary>
        public List<CardModelItem> GetCardModelItems(string cardPath)
        {
            return _cardModelFactory.Create(cardPath).LogFiles.Select(x => CreateLogFileItem(x, cardPath)).ToList();
        }

        /// <summary>
        /// Resolves a node built by GetCardModelItems: Path selects the card, Type selects the
        /// branch, and Id or Name selects the item. An unknown Type, or a stream Type whose log
        /// file is not found, yields null.
        /// </summary>
        public object GetDetails(CardModelItem cardModelItem)
        {
            var cardModel = _cardModelFactory.Create(cardModelItem.Path);
            object details = null;
            // LogFile nodes keep the log file name in Name, so the match is on Name;
            // SingleOrDefault throws if two log files share that file name.
            if (cardModelItem.Type == "LogFile")
            {
                details = cardModel.LogFiles.SingleOrDefault(l => Path.GetFileName(l.LogFilePath?.Replace('\\', '/')) == cardModelItem.Name);
            }

            if (cardModelItem.Type == "ProtoSessionContext")
            {
                // Session context nodes are matched on the session_guid held in Id; more than one
                // match makes SingleOrDefault throw.
                details = cardModel.LogFiles.Select(x => x.SessionContext).SingleOrDefault(y => y.session_guid == cardModelItem.Id);
            }

            // All stream nodes and their children store the log file name in Id, so this one
            // lookup serves every branch below. It runs for every Type, so duplicate file names
            // throw here even for LogFile and ProtoSessionContext nodes.
            var streamLogFile = cardModel.LogFiles.SingleOrDefault(x => Path.GetFileName(x.LogFilePath?.Replace('\\', '/')) == cardModelItem.Id);
            // The branches are separate ifs, but each Type string matches only one of them, so at
            // most one assigns details. Stream nodes pass the whole item, while child nodes pass
            // only Name, which holds the child's id as text.
            if(cardModelItem.Type=="ValueStream" && streamLogFile!=null)
            {
                details = _valueStreamFactory.GetValueStreamDetails(streamLogFile, cardModelItem);
            }

            if (cardModelItem.Type == "LatLonPairStream" && streamLogFile != null)
            {
                details = _latLonPairStreamFactory.GetLatLonPairStreamDetails(streamLogFile, cardModelItem);
            }

            if (cardModelItem.Type == "LatLonStream" && streamLogFile != null)
            {
                details = _latLonStreamFactory.GetLatLonStreamDetails(streamLogFile, cardModelItem);
            }

            if (cardModelItem.Type == "StatusStream" && streamLogFile != null)
            {
                details = _statusStreamFactory.GetStatusStreamDetails(streamLogFile, cardModelItem);
            }

            // WorkingData nodes also go to the value stream factory, with Name holding data_id.
            if (cardModelItem.Type == "WorkingData" && streamLogFile != null)
            {
                details = _valueStreamFactory.GetWorkingDataDetails(streamLogFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "Rank" && streamLogFile != null)
            {
                details = _latLonPairStreamFactory.GetRankDetails(streamLogFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "GpsUnit" && streamLogFile != null)
            {
                details = _latLonStreamFactory.GetGpsUnitDetails(streamLogFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "ConsolidatedWorkingState" && streamLogFile != null)
            {
                details = _statusStreamFactory.GetConsolidatedWorkingStateDetails(streamLogFile, cardModelItem.Name);
            }

            if (cardModelItem.Type == "EventStream" && streamLogFile != null)
            {
                details = _eventStreamFactory.GetEventStreamDetails(streamLogFile, cardModelItem);
            }

            // Frame nodes sit under EventStream, so the event factory resolves them by their
            // frame_id text.
            if (cardModelItem.Type == "Frame" && streamLogFile != null)
            {
                 details = _eventStreamFactory.GetFrameDetails(streamLogFile, cardModelItem.Name);
            }

            return details;
        }

        /// <summary>
        /// Builds one LogFile node whose six children are added in this fixed order. The stream
        /// children share this log file's name as their Id, so GetDetails can find the file again.
        /// </summary>
        private CardModelItem CreateLogFileItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            var item = new CardModelItem();
            // Backslashes become slashes first so Path.GetFileName strips Windows-style folders on
            // any platform, e.g. "Card\\Log1.bin" becomes "Log1.bin". A null LogFilePath gives a
            // null name.
            item.Name = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/'));
            item.Type = "LogFile";
            // Every node keeps the card path because GetDetails re-creates the card model from it.
            item.Path = cardPath;
            item.Children = new List<CardModelItem>();
            item.Children.Add(CreateProtoSessionContextItem(logFile, cardPath));
            item.Children.Add(CreateValueStreamItem(logFile, cardPath));
            item.Children.Add(CreateLatLonPairStreamItem(logFile, cardPath));
            item.Children.Add(CreateLatLonStreamItem(logFile, cardPath));
            item.Children.Add(CreateStatusStreamItem(logFile, cardPath));
            item.Children.Add(CreateEventStreamItem(logFile, cardPath));
            return item;
        }

        /// <summary>
        /// This node has no Name or children, and its Id is the session guid. It requires a
        /// non-null SessionContext, as do the stream builders below.
        /// </summary>
        private CardModelItem CreateProtoSessionContextItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "ProtoSessionContext",
                Id = logFile.SessionContext.session_guid,
                Path = cardPath,              
            };
        }

        /// <summary>
        /// Children flatten the data of every working function into one list, in function order,
        /// e.g. two functions with 2 and 3 data entries give 5 WorkingData children.
        /// </summary>
        private CardModelItem CreateValueStreamItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "ValueStream",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Path = cardPath,
                Children= logFile.SessionContext.GetWorkingFunctions().SelectMany(x=>x.data).Select(x=>CreateWorkingDataItem(x, logFile, cardPath)).ToList()
            };
        }

        /// <summary>
        /// Uses the same flattening as the value stream, but over consolidated_working_states.
        /// </summary>
        private CardModelItem CreateStatusStreamItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "StatusStream",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Path = cardPath,
                Children = logFile.SessionContext.GetWorkingFunctions().SelectMany(x => x.consolidated_working_states).Select(x => CreateConsolidatedWorkingStateItem(x, logFile, cardPath)).ToList()
            };
        }

        /// <summary>
        /// Name holds consolidated_working_state_id as text, which GetDetails passes to the status
        /// factory.
        /// </summary>
        private CardModelItem CreateConsolidatedWorkingStateItem(ProtobufMappers.CardModel.Models.Protobuf.session.ProtoConsolidatedWorkingState protoConsolidatedWorkingState, ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "ConsolidatedWorkingState",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Name = protoConsolidatedWorkingState.consolidated_working_state_id.ToString(),
                Path = cardPath,
            };
        }

        /// <summary>
        /// Name is data_id as text, later handed to GetWorkingDataDetails.
        /// </summary>
        private CardModelItem CreateWorkingDataItem(ProtobufMappers.CardModel.Models.Protobuf.session.ProtoWorkingData workingData, ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "WorkingData",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Name = workingData.data_id.ToString(),
                Path = cardPath,
            };
        }

        /// <summary>
        /// Rank children come from the ranks of all working functions, flattened in function order.
        /// </summary>
        private static CardModelItem CreateLatLonPairStreamItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "LatLonPairStream",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Path = cardPath,
                Children = logFile.SessionContext.GetWorkingFunctions().SelectMany(x => x.ranks).Select(x => CreateRankItem(x, logFile, cardPath)).ToList()
            };
        }

        /// <summary>
        /// Name carries rank_id as text, and Id repeats the log file name so GetDetails can locate
        /// the file.
        /// </summary>
        private static CardModelItem CreateRankItem(ProtobufMappers.CardModel.Models.Protobuf.session.ProtoRank protoRank, ProtobufMappers.CardModel.ILogFile streamLogFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "Rank",
                Name = protoRank.rank_id.ToString(),
                Id = Path.GetFileName(streamLogFile.LogFilePath?.Replace('\\','/')),
                Path = cardPath
            };
        }

        /// <summary>
        /// GPS children come straight from equipment_model.gps_units, not from working functions,
        /// so equipment_model must be set.
        /// </summary>
        private static CardModelItem CreateLatLonStreamItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "LatLonStream",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Path = cardPath,
                Children = logFile.SessionContext.equipment_model.gps_units.Select(x => CreateGpsUnit(x, logFile, cardPath)).ToList()
            };
        }

        /// <summary>
        /// Name is the GPS id as text, which GetDetails hands to GetGpsUnitDetails.
        /// </summary>
        private static CardModelItem CreateGpsUnit(ProtobufMappers.CardModel.Models.Protobuf.session.ProtoGPS protoGps, ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "GpsUnit",
                Name = protoGps.id.ToString(),
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\','/')),
                Path = cardPath
            };
        }

        /// <summary>
        /// Only CreateEventStreamItem calls this; Name carries frame_id as text.
        /// </summary>
        private static CardModelItem CreateFrame(ProtobufMappers.CardModel.Models.Protobuf.session.ProtoFrame protoFrame, ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "Frame",
                Name = protoFrame.frame_id.ToString(),
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\','/')),
                Path = cardPath
            };
        }

        /// <summary>
        /// Frame children come from equipment_model.frames, one per frame in list order.
        /// </summary>
        private static CardModelItem CreateEventStreamItem(ProtobufMappers.CardModel.ILogFile logFile, string cardPath)
        {
            return new CardModelItem()
            {
                Type = "EventStream",
                Id = Path.GetFileName(logFile.LogFilePath?.Replace('\\', '/')),
                Path = cardPath,
                Children = logFile.SessionContext.equipment_model.frames.Select(x => CreateFrame(x, logFile, cardPath)).ToList()
            };
        }
    }
}
