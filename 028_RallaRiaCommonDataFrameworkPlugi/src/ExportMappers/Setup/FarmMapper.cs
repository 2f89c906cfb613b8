/*
 * Turns framework farms into RCD farms held in a shared setup and reuses any farm already present
 * there by Id, so each farm is created once per setup. A new farm gets its client mapped first, is
 * built by the factory with a cleaned name, and has its entity fields filled with a name kept
 * unique among farms of the same client. It is then appended to setup.Farms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IClientMapper _clientMapper;
        private readonly IEntityMapper _entityMapper;

        public FarmMapper(IRcdModelFactory factory)
            : this(factory, new ClientMapper(factory), new EntityMapper())
        {

        }

        public FarmMapper(IRcdModelFactory factory, IClientMapper clientMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _clientMapper = clientMapper;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// A null list gives an empty list, and a null element maps to a null entry.
        /// </summary>
        public IList<IFarm> Map(List<Farm> farms, ISetup setup)
        {
            if (farms == null)
            {
                return new List<IFarm>();
            }

            return farms.Select(f => Map(f, setup)).ToList();
        }

        public IFarm Map(Farm farm, ISetup setup)
        {
            if (farm == null)
            {
                return null;
            }

            // A lookup hit returns the existing instance, so repeated or shared farms resolve to
            // one object.
            return setup.FindFarm(farm.Id) ?? CreateAndAddFarm(farm, setup);
        }

        private IFarm CreateAndAddFarm(Farm farm, ISetup setup)
        {
            try
            {
                // Creates the collection on first use so the pool query and the Add below can run.
                if (setup.Farms == null)
                {
                    setup.Farms = new List<IFarm>();
                }

                var eicClient = _clientMapper.Map(farm.Client, setup);

                var eicFarm = _factory.CreateFarm(farm.Id,
                                                  NameSanitizer.Clean(farm.Name),
                                                  eicClient);

                // The pool holds only farms of the same client, so equal names under different
                // clients are allowed. It is built before the Add, so the new farm is not counted
                // against itself.
                var nameCollisionPool = setup.Farms.Where(f => f.Client.ID == eicClient.ID).Select(f => f.Name).ToList();

                _entityMapper.Map(farm, eicFarm, nameCollisionPool);

                setup.Farms.Add(eicFarm);

                return eicFarm;
            }
            catch (Exception e)
            {
                // Any failure, including in client mapping, is rethrown with the farm's Id and
                // name and keeps the cause as the inner exception.
                throw new EntityMappingException(farm.Id.ToString(), farm.Name, EntityType.Farm, e.Message, e);
            }
        }
    }
}
