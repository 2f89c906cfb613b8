/*
 * Resolves RCD farms to common-model Farm objects, deduplicated through the setup model. A farm
 * already present with the same ID is returned as is; otherwise one is built, its client mapped,
 * and it is added to setupModel.Farms, so later calls for that ID return the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly EntityMapper _entityMapper;

        public FarmMapper()
            : this(new ClientMapper())
        {
        }

        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
            _entityMapper = new EntityMapper();
        }

        public List<Farm> Map(IList<IFarm> eicFarms, ISetupModel setupModel)
        {
            if (eicFarms == null)
            {
                return new List<Farm>();
            }

            // Duplicate IDs in the input give repeated references to one Farm.
            return eicFarms.Select(eicFarm => Map(eicFarm, setupModel)).ToList();
        }

        public Farm Map(IFarm eicFarm, ISetupModel setupModel)
        {
            // Looking up first keeps one Farm per ID, e.g. when several fields map the same farm.
            var farm = setupModel.FindFarm(eicFarm.ID);
            if (farm != null)
            {
                return farm;
            }

            return CreateAndAddFarm(eicFarm, setupModel);
        }

        private Farm CreateAndAddFarm(IFarm eicFarm, ISetupModel setupModel)
        {
            var farm = _entityMapper.Map<Farm>(eicFarm);
            farm.Client = _clientMapper.Map(eicFarm.Client, setupModel);

            // Farms is created on first use.
            if (setupModel.Farms == null)
            {
                setupModel.Farms = new List<Farm>();
            }

            setupModel.Farms.Add(farm);

            return farm;
        }
    }
}
