/*
 * Declares a one-to-one conversion of an object-model ThreeDPoint into a CardModel.SetupModel
 * ThreeDPoint.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IThreeDPointMapper
	{
		sm.ThreeDPoint Map(ThreeDPoint threeDPoint);
	}
}
