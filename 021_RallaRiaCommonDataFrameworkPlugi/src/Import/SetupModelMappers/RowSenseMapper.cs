/*
 * Converts protobuf row maps into setup-model row-sense entries. The unique entity mapper creates
 * each entry from its row map, and the file object mapper then fills in that entry's file from the
 * row map's file.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RowMap = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RowMap;
using RowSense = RallaRia.CommonDataFramework.ObjectModel.Setup.RowSense;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RowSenseMapper : IRowSenseMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public RowSenseMapper() : this(new UniqueEntityMapper(), new FileObjectMapper())
        {
        }

        public RowSenseMapper(IUniqueEntityMapper uniqueEntityMapper, IFileObjectMapper fileObjectMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        /// <summary>
        /// A null list yields an empty list, and null row maps are skipped rather than mapped.
        /// </summary>
        public List<RowSense> Map(List<RowMap> rowMaps)
        {
            return rowMaps?.Where(x => x != null).Select(Map).ToList() ??
                   new List<RowSense>();
        }

        private RowSense Map(RowMap rowMap)
        {
            var mappedRowSense = _uniqueEntityMapper.Map<RowSense>(rowMap);
            // This runs after the unique entity mapping, so the file on the result comes only from
            // the file object mapper.
            mappedRowSense.RowSenseFile = _fileObjectMapper.Map(rowMap.RowMapFile);
            return mappedRowSense;
        }
    }
}
