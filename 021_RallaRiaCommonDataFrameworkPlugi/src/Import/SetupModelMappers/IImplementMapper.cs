/*
 * Declares contracts that map Implements, either all of those in a SetupModel or one at a time,
 * against an ISetupModel.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IImplementMapper
    {
        List<Setup.Implement> Map(SetupModel gen4SetupModel, Setup.ISetupModel comSetupModel);
        /// <summary>
        /// The single-implement overload also takes the SetupModel, so it has the same context as
        /// the list overload.
        /// </summary>
        Setup.Implement Map(Implement gen4Implement, SetupModel gen4SetupModel, Setup.ISetupModel comSetupModel);
    }
}
