/*
 * Converts setup-model farms into card-model farms, reusing the farm gen4SetupModel already holds
 * for the same Id and otherwise building one with the injected IUniqueNamedEntityMapper plus a
 * client reference. Farms and clients whose Name is "---" are left out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
    using System.Collections.Generic;
    using System.Linq;
    using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel;

    public class FarmMapper:IFarmMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public FarmMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public FarmMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<CardModel.SetupModel.Farm> Map(List<Setup.Farm> comFarms, ISetupModel gen4SetupModel)
        {
            // A null list gives an empty list; null farms and farms named "---" are dropped before
            // any lookup, so they never reach the result.
            return comFarms?.Where(x => x != null && x.Name != "---").Select(y => Map(y, gen4SetupModel)).ToList() ?? new List<CardModel.SetupModel.Farm>();
        }

        private CardModel.SetupModel.Farm Map(Setup.Farm comFarm, ISetupModel gen4SetupModel)
        {
            return gen4SetupModel.FindFarm(comFarm.Id) ?? GetGen4Farm(comFarm);
        }

        private CardModel.SetupModel.Farm GetGen4Farm(Setup.Farm comFarm)
        {
            var farm = _uniqueNamedEntityMapper.Map<CardModel.SetupModel.Farm>(comFarm);

            if (farm == null)
            {
                return null;
            }

            // A missing client or one named "---" gives a null Client; otherwise Client holds that
            // client's StringGuid.
            farm.Client = (comFarm.Client != null && comFarm.Client.Name != "---" ? comFarm.Client : null)?.StringGuid;

            return farm;
        }
    }
}
