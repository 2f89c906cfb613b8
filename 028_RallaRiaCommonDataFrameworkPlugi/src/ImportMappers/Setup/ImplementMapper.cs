/*
 * Converts RCD implements into framework Implement objects, reusing any implement the setup model
 * already holds with the same ID. A new implement is built by the entity mapper, then given its
 * serial number and ISO name. Its definition, model and type come from the injected sub-mappers.
 * It is then appended to setupModel.Implements, which is created on first use.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        private readonly EntityMapper _entityMapper;

        public ImplementMapper()
            : this(new ImplementTypeMapper(), new ImplementModelMapper(), new ImplementDefinitionMapper())
        {
        }

        public ImplementMapper(IImplementTypeMapper implementTypeMapper, IImplementModelMapper implementModelMapper, IImplementDefinitionMapper implementDefinitionMapper)
        {
            _implementTypeMapper = implementTypeMapper;
            _implementModelMapper = implementModelMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// A null input list gives an empty list, while null entries inside the list stay as null
        /// items because the single-item Map returns null for them.
        /// </summary>
        public List<Implement> Map(IList<IImplement> eicImplements, ISetupModel setupModel)
        {
            if (eicImplements == null)
                return new List<Implement>();

            return eicImplements.Select(i => Map(i, setupModel)).ToList();
        }

        public Implement Map(IImplement implement, ISetupModel setupModel)
        {
            if (implement == null)
                return null;
            // Looking up the ID first means mapping the same implement twice returns the same
            // object, and that object is added to the setup only once.
            return setupModel.FindImplement(implement.ID) ?? CreateAndAddImplement(implement, setupModel);
        }

        private Implement CreateImplement(IImplement implement, ISetupModel setupModel)
        {
            var spatialAdaptEquipment = _entityMapper.Map<Implement>(implement);
            spatialAdaptEquipment.SerialNumber = implement.SerialNumber;
            spatialAdaptEquipment.ISOName = implement.ISOName;

            // Each sub-mapper receives the setup model, so the definition, model and type are
            // resolved against the same setup the new implement is added to.
            spatialAdaptEquipment.ImplementDefinition = _implementDefinitionMapper.Map(implement.EquipmentDefinition, setupModel);
            spatialAdaptEquipment.ImplementModel = _implementModelMapper.Map(implement.EquipmentModel, setupModel);
            spatialAdaptEquipment.ImplementType = _implementTypeMapper.Map(implement.EquipmentType, setupModel);

            return spatialAdaptEquipment;
        }

        private Implement CreateAndAddImplement(IImplement implement, ISetupModel setupModel)
        {
            var spatialAdaptImplement = CreateImplement(implement, setupModel);
            // The list is created lazily, so the first new implement can be added even when the
            // setup started without an implements list.
            if (setupModel.Implements == null)
            {
                setupModel.Implements = new List<Implement>();
            }
            // Adding happens only after all the sub-mappers have finished, so an exception inside
            // CreateImplement leaves the setup's list unchanged.
            setupModel.Implements.Add(spatialAdaptImplement);
            return spatialAdaptImplement;
        }
    }
}
