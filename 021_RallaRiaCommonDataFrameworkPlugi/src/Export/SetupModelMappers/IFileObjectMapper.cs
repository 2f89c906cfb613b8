/*
 * Builds card-model FileObjects from a feature, from object-model FileObjects singly or in a list,
 * or from a path and file name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ObjectModelFileObject = RallaRia.CommonDataFramework.ObjectModel.Setup.FileObject;
using FileObject = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.FileObject;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFileObjectMapper
    {
        /// <summary>
        /// T is unconstrained, so any type compiles as the feature; setupPath and fileName go with
        /// it.
        /// </summary>
        FileObject Map<T>(T geoJsonFeature, string setupPath, string fileName);
        List<FileObject> Map(List<ObjectModelFileObject> fileObjects);
        FileObject Map(ObjectModelFileObject fileObject);
        FileObject Map(string filePath, string fileName);
    }
}
