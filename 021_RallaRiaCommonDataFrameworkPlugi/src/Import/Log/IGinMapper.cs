/*
 * Declares the conversion of a masterdata Gin into an object-model Log Gin.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtocMasterdata = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IGinMapper
	{
		Gin Map(ProtocMasterdata.Gin gin);
	}
}
