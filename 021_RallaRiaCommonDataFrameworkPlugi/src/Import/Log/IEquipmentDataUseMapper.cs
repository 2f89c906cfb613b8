/*
 * Declares how a List of session OpEquipmentDataUse becomes a List of object-model Log
 * OpEquipmentDataUse, with one WorkingFunction passed in alongside the list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEquipmentDataUseMapper
	{
		List<OpEquipmentDataUse> Map(List<ph::OpEquipmentDataUse> equipmentDataUses, WorkingFunction workingFunctions);
	}
}
