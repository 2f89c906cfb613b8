/*
 * Builds setup crops from two source types. Weight and standard payable moisture go through the
 * injected variable number mapper, and the name is copied.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Maps crops from the exchange model and from the com.welvelia.galvotix.data model into setup
    /// crops.
    /// </summary>
    public class CropMapper : ICropMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        public CropMapper() : this(new VariableNumberMapper())
        {}

        public CropMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public Crop Map(AgGateway.ADAPT.ApplicationDataModel.Products.Crop crop)
        {
            if (crop == null) { return null; }

            // Despite the variable name, this holds the mapped ReferenceWeight, which becomes
            // Weight.
            VariableNumber standardMoisture = _variableNumberMapper.Map(crop.ReferenceWeight);

            // The exchange crop gives no id here: Id is fixed at 0 and LegacyId at -1.
            return new Crop
            {
                Id = 0,
                Name = crop.Name,
                Weight =  standardMoisture,
                StandardPayableMoisture =  _variableNumberMapper.Map(crop.StandardPayableMoisture),
                LegacyId = -1,
            };
        }

        public Crop Map(com.welvelia.galvotix.data.Crop crop)
        {
            if (crop == null) { return null; }

            // Unlike the other overload, Id comes from the source and Name from Token.
            // LegacyIdSpecified is set to false alongside LegacyId -1.
            var convertedCrop = new Crop
            {
                Id =  crop.Id,
                Name = crop.Token,
                Weight =  _variableNumberMapper.Map(crop.Weight),
                StandardPayableMoisture = _variableNumberMapper.Map(crop.StandardPayableMoisture),
                LegacyId = -1,
                // Added Supportive Fields
                Active = crop.IsActive,
                LegacyIdSpecified = false,
                LastModified = crop.LastModified
            };

            return convertedCrop;
        }
    }
}
