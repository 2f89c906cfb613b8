/*
 * Declares three FileObject mappings: a generic one using a setup path, a list one and a single
 * one.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFileObjectMapper
    {
        /// <summary>
        /// The generic T carries no constraint, so the caller picks the result type, and only this
        /// overload takes a setup path.
        /// </summary>
        T Map<T>(FileObject fileObject, string setupPath);
        List<Setup.FileObject> Map(List<FileObject> fileObjects);
        Setup.FileObject Map(FileObject fileObject);
    }
}
