/*
 * Declares how a masterdata Field, Farm and Client together produce an object-model Setup Field.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFieldMapper
	{
		Field Map(mm::Field field, mm::Farm farm, mm::Client client);
	}
}
