/*
 * Turns ADAPT device elements into Implement setup objects, one per element and in the same order.
 * For each element, the catalog is searched for its device model and its implement configuration,
 * and the element's classification is converted to an implement type. The injected mappers then
 * build the model and the definition.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// The parameterless constructor wires in the default model mapper, definition mapper and
        /// converter.
        /// </summary>
        public ImplementMapper() : this(new ImplementModelMapper(), new ImplementDefinitionMapper(), new OutOfBoxDataConverter())
        {            
        }

        public ImplementMapper(IImplementModelMapper implementModelMapper, IImplementDefinitionMapper implementDefinitionMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _implementModelMapper = implementModelMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<Implement> Map(Catalog catalog, List<DeviceElement> implements)
        {
            if (implements == null)
            {
                // A null list yields an empty list rather than null.
                return new List<Implement>();
            }
            return implements.Select(x => Map(catalog, x)).ToList();
        }

        private Implement Map(Catalog catalog, DeviceElement implement)
        {
            // SingleOrDefault throws if more than one catalog model shares the element's model id.
            // If no model matches, the result is null, and the default model mapper then returns
            // null.
            var model = catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == implement.DeviceModelId);
            // Only the first configuration for this element that is an ImplementConfiguration is
            // used. Other configuration kinds are skipped, and if none matches the result is null.
            var implementConfiguration = catalog.DeviceElementConfigurations.FirstOrDefault(x => x.DeviceElementId == implement.Id.ReferenceId && x is ImplementConfiguration) as ImplementConfiguration;
            var type = _outOfBoxDataConverter.ConvertImplementType(implement.DeviceClassification);           

            var implementModel = _implementModelMapper.Map(model, type);
            if (implementModel != null)
            {
                implementModel.ImplementType = type;
            }
            
            return new Implement
            {
                Id = implement.Id.FindRallaRiaId(),
                Name = implement.Description,
                ImplementDefinition = _implementDefinitionMapper.Map(catalog, implementConfiguration),
                ImplementModel = implementModel,
                ImplementType = type,
                SerialNumber = implement.SerialNumber,
            };
        }
    }
}
