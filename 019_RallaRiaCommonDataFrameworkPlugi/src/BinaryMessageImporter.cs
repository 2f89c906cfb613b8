/*
 * Turns raw binary session data into a data model: the chunks go into one log file, which is
 * mapped to documentation without a setup model and returned inside a single object model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class BinaryMessageImporter : IBlobImporter
    {
        public BinaryMessageImporter() : this(new DocumentationMapper())
        {
        }

        public BinaryMessageImporter(IDocumentationMapper documentationMapper)
        {
            _documentationMapper = documentationMapper;
        }

        public IDataModel Import(byte[] sessionContext, byte[] dataChunk, ImportSettings importSettings = null)
        {
            // A null chunk is passed on as a null collection, not as a one-element list holding
            // null.
            return Import(sessionContext, dataChunk == null ? null : new List<byte[]> {dataChunk}, importSettings);
        }

        public IDataModel Import(byte[] sessionContext, IEnumerable<byte[]> dataChunks, ImportSettings importSettings = null)
        {

            // CreateLogFile is virtual, so a subclass can change how chunks become log files while
            // the mapping and wrapping below stay the same.
            var logFiles = CreateLogFile(sessionContext, dataChunks);
            var documentation = _documentationMapper.Map(logFiles, (ISetupModel)null, importSettings);

            // The result holds exactly one object model, whatever the number of chunks.
            return new DataModel
            {
                ObjectModels = new List<IObjectModel>
                {
                    new ObjectModel.ObjectModel
                    {
                        Documentation = documentation
                    }
                }
            };
        }

        public virtual IEnumerable<ILogFile> CreateLogFile(byte[] sessionContext, IEnumerable<byte[]> dataChunks)
        {
            var logFile = new LogFile(sessionContext, dataChunks);
            return new List<ILogFile>{logFile};
        }


        private readonly IDocumentationMapper _documentationMapper;
    }
}
