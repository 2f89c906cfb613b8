/*
 * Converts card-model settings configurations into object-model SettingsConfiguration objects. The
 * unique-entity mapper creates each result with its common entity fields, and the file-object
 * mapper then fills in the configuration files. A null input list yields an empty list, and null
 * entries are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class SettingsConfigurationMapper : ISettingsCongfigurationMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public SettingsConfigurationMapper() : this(new UniqueEntityMapper(), new FileObjectMapper())
        {
        }

        public SettingsConfigurationMapper(IUniqueEntityMapper uniqueEntityMapper, IFileObjectMapper fileObjectMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<SettingsConfiguration> Map(List<CardModel.SetupModel.SettingsConfiguration> gen4SettingConfigurations)
        {
            // The method group Select(Map) binds to the private single-item overload, because the
            // public overload takes a list.
            return gen4SettingConfigurations?.Where(x => x != null).Select(Map)
                .ToList() ?? (new List<SettingsConfiguration>());
        }

        private SettingsConfiguration Map(CardModel.SetupModel.SettingsConfiguration settingConfiguration)
        {
            var ret = _uniqueEntityMapper.Map<SettingsConfiguration>(settingConfiguration);
            // The file list is assigned after the generic entity mapping, so this mapper alone
            // decides SettingsConfigurationFiles.
            ret.SettingsConfigurationFiles = _fileObjectMapper.Map(settingConfiguration.SettingsConfigurationFile);
            return ret;
        }
    }
}
