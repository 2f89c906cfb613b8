/*
 * Declares conversions of object-model UserDefinedTypeInstance values, reached through the
 * comModel alias, into CardModel.SetupModel UserDefinedTypeInstance. One overload takes a whole
 * list and the other takes a single instance.
 */
using System.Collections.Generic;
using comModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IUserDefinedTypeInstancesMapper
	{
		List<sm.UserDefinedTypeInstance> Map(List<comModel.UserDefinedTypeInstance> userDefinedTypeInstances);
		sm.UserDefinedTypeInstance Map(comModel.UserDefinedTypeInstance userDefinedTypeInstance);
	}
}
