/*
 * Declares how a masterdata Farm and a masterdata Client together produce an object-model Setup
 * Farm.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFarmMapper
	{
		Farm Map(mm::Farm farm, mm::Client client);
	}
}
