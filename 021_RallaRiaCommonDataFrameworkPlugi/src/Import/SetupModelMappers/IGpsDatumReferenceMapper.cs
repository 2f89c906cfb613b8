/*
 * Declares a contract that converts a list of GPSDatumReference entries into Setup
 * GPSDatumReferences.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IGpsDatumReferenceMapper
    {
        List<Setup.GPSDatumReference> Map(List<GPSDatumReference> gen4BoundaryDatumReference);
    }
}
