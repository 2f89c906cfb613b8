/*
 * Declares how an ILogFile plus a display name string produces an object-model Setup
 * DisplayInformation.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IDisplayInformationMapper
	{
		DisplayInformation Map(ILogFile logfile, string displayName);
	}
}
