/*
 * Declares the contract that produces a Log SessionContext from a ProtoSessionContext, drawing on
 * the setup model, a stream factory and import settings.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface ISessionContextMapper
    {
        /// <summary>
        /// Takes the ISetupModel interface rather than a concrete class, so any implementation of
        /// the setup model can be supplied.
        /// </summary>
        SessionContext Map(ProtoSessionContext sessionContext, ISetupModel setupModel, IStreamFactory streamFactory, ImportSettings importSettings);
    }
}
