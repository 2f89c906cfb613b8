/*
 * Turns a list of setup-model row-sense entries into card-model row maps. The unique-named-entity
 * mapper creates each RowMap from the shared entity data, and the file-object mapper then fills in
 * its file from the row-sense file.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class RowMapMapper:IRowMapMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public RowMapMapper():this(new UniqueNamedEntityMapper(), new FileObjectMapper())
        {
        }

        public RowMapMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IFileObjectMapper fileObjectMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _fileObjectMapper = fileObjectMapper;
        }
        
        public List<RowMap> Map(List<RowSense> rowSenses)
        {
            // Null entries are skipped before mapping, so the private Map never receives null; a
            // null list gives an empty list.
            return rowSenses?.Where(x => x != null).Select(Map).ToList() ??
                   new List<RowMap>();
        }

        private RowMap Map(RowSense rowSense)
        {
            var rowMap = _uniqueNamedEntityMapper.Map<RowMap>(rowSense);
            // The file is attached in a second step, onto the object that the entity mapper
            // returned.
            rowMap.RowMapFile = _fileObjectMapper.Map(rowSense.RowSenseFile);
           
            return rowMap;
        }

    }
}
