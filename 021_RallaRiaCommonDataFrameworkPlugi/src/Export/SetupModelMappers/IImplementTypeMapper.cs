/*
 * An alias points ImplementType at the card model and ObjectModelImplementType at the object
 * model, so the list maps between them.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ObjectModelImplementType = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementType;
using ImplementType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementTypeMapper
    {
        /// <summary>
        /// The setup model offers FindImplementType by Guid or name.
        /// </summary>
        List<ImplementType> Map(List<ObjectModelImplementType> comImplementTypes, ISetupModel gen4SetupModel);
    }
}
