/*
 * Converts object-model Fields into card-model Fields, given the setup model, which offers
 * FindField by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFieldMapper
    {
        List<Field> Map(List<ObjectModel.Setup.Field> comFields, ISetupModel gen4SetupModel);
    }
}
