/*
 * Declares lookups keyed by an optional session EEquipmentType. They return a name string and two
 * out-of-box Guid values, one for implements and one for machines.
 */
using System;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEquipmentTypeHelper
	{
		string GetName(ph::EEquipmentType? value);
		Guid GetImplementOutOfBoxId(ph::EEquipmentType? type);
		Guid GetMachineOutOfBoxId(ph::EEquipmentType? type);
	}
}
