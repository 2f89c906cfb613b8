// Written for 028 (the class is missing; FieldExportStreamMapperBase creates it): a common model reference
// layer as a card reference layer of the field it is tagged to, under its ID and name.
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ReferenceLayerMapper : IReferenceLayerMapper
    {
        private readonly IRcdModelFactory _factory;

        public ReferenceLayerMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        /// <summary>A layer tagged to no field has no place on the card: null.</summary>
        public IReferenceLayer Map(ReferenceLayer referenceLayer)
        {
            if (referenceLayer == null || referenceLayer.TaggedEntity == null)
            {
                return null;
            }
            return _factory.CreateReferenceLayer(referenceLayer.Id, NameSanitizer.Clean(referenceLayer.Name), referenceLayer.TaggedEntity.Id, null);
        }
    }
}
