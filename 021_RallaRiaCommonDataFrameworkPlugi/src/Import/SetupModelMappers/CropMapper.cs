/*
 * Converts protobuf card-model crops into framework setup-model Crop objects. The defined-entity
 * mapper builds each crop's base fields. The crop's Id is then matched against the out-of-box
 * OriginalCrops list to recover a legacy id. Finally, the standard payable moisture and weight are
 * mapped through the variable-number mapper.
 */
using System.Collections.Generic;
using System.Linq;
using static RallaRia.CommonDataFramework.ObjectModel.OutOfBoxData;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.RepresentationMappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class CropMapper : ICropMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedEntityMapper _definedEntityMapper;

        public CropMapper() : this(new VariableNumberRepresentationMapper(), new DefinedEntityMapper())
        {
        }

        public CropMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper, 
            IDefinedEntityMapper definedEntityMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedEntityMapper = definedEntityMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.Crop> Map(
            List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Crop> crops)
        {
            // A null list gives an empty list and null entries are skipped. The method-group
            // Select calls the single-crop overload below for each remaining item.
            return (crops?.
                Where(x => x != null).
                Select(Map).
                ToList()) ?? new List<ObjectModel.Setup.Crop>();
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.Crop Map(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Crop gen4Crop)
        {
            var crop = _definedEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Crop>(gen4Crop);
            // The lookup is by Id only. A crop with no matching original keeps whatever LegacyId
            // the entity mapper gave it, and its specified flag is left unchanged.
            var originalCrop = OriginalCrops.FirstOrDefault(x => x.Id == crop.Id);
            if (originalCrop != null)
            {
                crop.LegacyId = originalCrop.LegacyId;
                // The flag is set alongside the copied value so the legacy id is marked as
                // present.
                crop.LegacyIdSpecified = true;
            }
            // Unlike the connection offset, these two values are not passed through any unit
            // conversion here.
            crop.StandardPayableMoisture = _variableNumberRepresentationMapper.Map(gen4Crop._StandardPayableMoisture);
            crop.Weight = _variableNumberRepresentationMapper.Map(gen4Crop._Weight);

            return crop;
        }
    }
}
