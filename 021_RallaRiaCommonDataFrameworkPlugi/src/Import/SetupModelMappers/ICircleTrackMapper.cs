/*
 * Declares the contract that builds Setup CircleTracks from a SetupModel and the Setup.SetupModel
 * being filled.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Collections.Generic;
using gen4GeoJson = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface ICircleTrackMapper
    {
        /// <summary>
        /// No setup path is taken here, unlike the ABCurve and boundary mappers.
        /// </summary>
        List<Setup.CircleTrack> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
