/*
 * Declares the conversion of a masterdata Client into an object-model Setup Client.
 */
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IClientMapper
	{
		ObjectModel.Setup.Client Map(mm::Client client);
	}
}
