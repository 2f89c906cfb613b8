/*
 * Declares a list conversion of object-model SettingsConfiguration entries into a List of
 * CardModel.SetupModel SettingsConfiguration entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISettingsConfigurationMapper
	{
		List<sm.SettingsConfiguration> Map(List<SettingsConfiguration> comSettingConfigurations);
	}
}
