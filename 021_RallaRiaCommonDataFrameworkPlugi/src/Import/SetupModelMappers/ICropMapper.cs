/*
 * Declares two overloads that map Crops, either a whole list or one crop, with no setup model
 * needed.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface ICropMapper
    {
        List<Setup.Crop> Map(List<Crop> crops);
        Setup.Crop Map(Crop gen4Crop);
    }
}
