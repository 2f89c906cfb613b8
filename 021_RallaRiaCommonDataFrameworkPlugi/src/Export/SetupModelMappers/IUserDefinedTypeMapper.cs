/*
 * Declares how a list of object-model UserDefinedType entries becomes a List of
 * CardModel.SetupModel UserDefinedType, with the setup-model ISetupModel passed in as
 * gen4SetupModel.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IUserDefinedTypeMapper
	{
		List<sm.UserDefinedType> Map(List<UserDefinedType> comUserDefinedTypes, sm.ISetupModel gen4SetupModel);
	}
}
