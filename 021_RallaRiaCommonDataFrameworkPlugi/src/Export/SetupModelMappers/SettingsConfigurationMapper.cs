/*
 * Converts common-model settings configurations into protobuf ones for export. The shared
 * named-entity mapper first builds each entry and supplies its common identity fields. The entry's
 * file collection is then handed to the file object mapper. The public overload handles the list
 * and the private one a single entry.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComSettingsConfiguration = RallaRia.CommonDataFramework.ObjectModel.Setup.SettingsConfiguration;
using SettingsConfiguration = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SettingsConfiguration;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SettingsConfigurationMapper : ISettingsConfigurationMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public SettingsConfigurationMapper() : this(new UniqueNamedEntityMapper(), new FileObjectMapper())
        {
        }

        public SettingsConfigurationMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IFileObjectMapper fileObjectMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<SettingsConfiguration> Map(List<ComSettingsConfiguration> comSettingConfigurations)
        {
            // Null input gives an empty list; null entries are filtered out before mapping, so the
            // private overload never receives null.
            return comSettingConfigurations?.Where(x => x != null).Select(Map).ToList() ?? new List<SettingsConfiguration>();
        }

        private SettingsConfiguration Map(ComSettingsConfiguration comSettingsConfiguration)
        {
            var gen4SettingsConfiguration = _uniqueNamedEntityMapper.Map<SettingsConfiguration>(comSettingsConfiguration);
            // The whole SettingsConfigurationFiles collection goes to the file mapper in one call,
            // and the result fills the single SettingsConfigurationFile property.
            gen4SettingsConfiguration.SettingsConfigurationFile = _fileObjectMapper.Map(comSettingsConfiguration.SettingsConfigurationFiles);
            return gen4SettingsConfiguration;
        }
    }
}
