/*
 * Converts a list of setup crops into export crops, reusing a crop the target setup model already
 * holds with the same id and otherwise building a new one. The public Map drops null entries and
 * sends each remaining crop to the private Map. That method tries FindCrop first and falls back to
 * GetGen4Crop. GetGen4Crop copies the shared entity fields through the defined-entity mapper, then
 * converts standard payable moisture and weight through the number-representation mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class CropMapper : ICropMapper
    {
        private readonly IDefinedEntityMapper _definedEntityMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public CropMapper()
            : this(new DefinedEntityMapper(), new VariableNumberRepresentationMapper())
        {
        }

        public CropMapper(IDefinedEntityMapper definedEntityMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _definedEntityMapper = definedEntityMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<Crop> Map(List<ObjectModel.Setup.Crop> comCrops, ISetupModel gen4SetupModel)
        {
            // A null input list yields an empty list rather than null, so callers can iterate the
            // result directly.
            return (comCrops == null
                ? null
                : comCrops.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList()) ?? new List<Crop>();
        }

        private Crop Map(ObjectModel.Setup.Crop comCrop, ISetupModel gen4SetupModel)
        {
            // An existing crop found by id is returned as is, so its moisture and weight are not
            // remapped.
            return gen4SetupModel.FindCrop(comCrop.Id) ?? GetGen4Crop(comCrop);
        }

        private Crop GetGen4Crop(ObjectModel.Setup.Crop comCrop)
        {
            var gen4Crop = _definedEntityMapper.Map<Crop>(comCrop);
            // When the base mapping gives null, the crop stays null and no numeric fields are set.
            if(gen4Crop == null)
                return null;

            gen4Crop._StandardPayableMoisture = _variableNumberRepresentationMapper.Map(comCrop.StandardPayableMoisture);
            gen4Crop._Weight = _variableNumberRepresentationMapper.Map(comCrop.Weight);

            return gen4Crop;
        }
    }
}
