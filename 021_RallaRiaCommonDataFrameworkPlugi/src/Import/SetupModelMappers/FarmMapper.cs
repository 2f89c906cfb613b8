/*
 * Builds common-model farms from a card setup model, reusing a farm already in the target model
 * when FindFarm returns one for the same GUID. Otherwise it creates the farm, resolves its client
 * from the card model's client list by GUID string, and appends the farm to the target model's
 * Farms list. The list-level Map walks the source farms and calls the single-farm Map for each
 * one. CreateAndAddFarm and MapClient run only when no existing farm is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CDFComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public FarmMapper()
            : this(new ClientMapper(), new UniqueNamedEntityMapper())
        {

        }

        public FarmMapper(IClientMapper clientMapper, IUniqueNamedEntityMapper uniqueEntityMapper)
        {
            _clientMapper = clientMapper;
            _uniqueNamedEntityMapper = uniqueEntityMapper;
        }

        public List<CDFComSetupModel.Farm> Map(SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            // A null Farm collection gives an empty list, and null entries are skipped, but a farm
            // with an empty GUID still adds a null element to the result.
            return gen4SetupModel.Farm?.Where(x => x != null)
                .Select(s => Map(s, gen4SetupModel, comSetupModel)).ToList()
                        ?? new List<CDFComSetupModel.Farm>();
        }

        public CDFComSetupModel.Farm Map(ProtobufMappers.CardModel.SetupModel.Farm gen4Farm, SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(gen4Farm?.StringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException on a non-empty string that is not a GUID.
            var result = comSetupModel.FindFarm(Guid.Parse(gen4Farm.StringGuid))
                        ?? CreateAndAddFarm(gen4Farm, gen4SetupModel, comSetupModel);

            return result; ;
        }


        // Farms are containers for other values and are expected not to be reused
        private CDFComSetupModel.Farm CreateAndAddFarm(ProtobufMappers.CardModel.SetupModel.Farm gen4Farm, SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            var farm = _uniqueNamedEntityMapper.Map<CDFComSetupModel.Farm>(gen4Farm);
            farm.Client = MapClient(gen4Farm.Client, gen4SetupModel, comSetupModel);
            // The Farms list is created on first use so the Add below has a list to append to.
            if (comSetupModel.Farms == null)
            {
                comSetupModel.Farms = new List<CDFComSetupModel.Farm>();
            }
            comSetupModel.Farms.Add(farm);
            return farm;
        }

        private CDFComSetupModel.Client MapClient(string clientStringGuid, SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            // If the card model has no clients or none matches the GUID string, a null client is
            // passed on to the client mapper.
            var gen4Client = gen4SetupModel.Client?.FirstOrDefault(x => x.StringGuid == clientStringGuid);
            return _clientMapper.Map(gen4Client, comSetupModel);
        }
    }
}
