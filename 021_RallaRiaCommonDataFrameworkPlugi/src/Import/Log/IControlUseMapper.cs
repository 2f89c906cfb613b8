/*
 * Declares the conversion of a session ControlUse, named gen4ControlUse, into an object-model Log
 * ControlUse.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Models = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IControlUseMapper
	{
		ControlUse Map(Models::ControlUse gen4ControlUse);
	}
}
