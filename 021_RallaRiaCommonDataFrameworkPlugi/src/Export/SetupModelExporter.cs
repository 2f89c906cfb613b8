/*
 * Exports the setup part of an object model when one is present. The file writer first creates a
 * setup directory from the card path, the mapper then converts the setup model into a setup file
 * using that directory, and the writer finally writes the file into it. Directory creation must
 * come first because the mapper needs its result.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class SetupModelExporter : ISetupModelExporter
    {
        private readonly ISetupModelMapper _setupModelMapper;
        private readonly ISetupFileWriter _setupFileWriter;

        public SetupModelExporter() : this(new SetupModelMapper(), new SetupFileWriter()) { }

        public SetupModelExporter(ISetupModelMapper setupModelMapper, ISetupFileWriter setupFileWriter)
        {
            _setupModelMapper = setupModelMapper;
            _setupFileWriter = setupFileWriter;
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            // A null object model or a null setup model returns before any directory is created or
            // written.
            if (objectModel?.SetupModel == null)
            {
                return;
            }

            var setupDirectory = _setupFileWriter.CreateSetupDirectory(cardPath);
            var setupFile = _setupModelMapper.Map(objectModel.SetupModel, setupDirectory);
            _setupFileWriter.Export(setupFile, setupDirectory);
        }
    }
}
