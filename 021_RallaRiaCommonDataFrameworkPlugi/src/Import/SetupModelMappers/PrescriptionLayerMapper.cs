/*
 * Converts card-model prescription layers into object-model layers. The spatial-item mapper first
 * builds each layer's base object. The layer is then filled with loss-of-GPS and out-of-field
 * rates, each mapped from the source representation and unit. It also gets the unit,
 * representation, rate column name, and a product reference passed through
 * GuidUtility.RemoveBraces. Null source entries are skipped, and a null list yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class PrescriptionLayerMapper : IPrescriptionLayerMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public PrescriptionLayerMapper() : this(new SpatialItemMapper(), new VariableNumberRepresentationMapper())
        {
        }

        public PrescriptionLayerMapper(ISpatialItemMapper spatialItemMapper,
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public List<PrescriptionLayer> Map(
            List<CardModel.SetupModel.PrescriptionLayer> gen4PrescriptionLayers, ISetupModel comSetupModel)
        {
            // Filtering removes null source layers, but a layer the spatial mapper returns as null
            // still adds a null element, so the result can contain nulls.
            return
                gen4PrescriptionLayers?.Where(x => x != null).Select(
                    y => Map(y, comSetupModel)).ToList() ?? new List<PrescriptionLayer>();
        }

        private PrescriptionLayer Map(
            CardModel.SetupModel.PrescriptionLayer gen4PrescriptionLayer, ISetupModel comSetupModel)
        {
            // The spatial-item mapper creates the PrescriptionLayer instance. If it returns null,
            // no rate or reference fields are set and null is returned.
            var prescriptionLayer = _spatialItemMapper.Map<PrescriptionLayer>(gen4PrescriptionLayer);
            if (prescriptionLayer == null)
            {
                return null;
            }

            // Both rates are mapped with the same Representation and SourceUnit, and only the raw
            // rate differs. The source's OutOfAreaRate feeds the target's OutOfFieldRate.
            prescriptionLayer.LossOfGPSRate = _variableNumberRepresentationMapper.Map(
                gen4PrescriptionLayer.Representation,
                gen4PrescriptionLayer.SourceUnit, gen4PrescriptionLayer.LossOfGPSRate);

            prescriptionLayer.OutOfFieldRate = _variableNumberRepresentationMapper.Map(
                gen4PrescriptionLayer.Representation,
                gen4PrescriptionLayer.SourceUnit, gen4PrescriptionLayer.OutOfAreaRate);

            prescriptionLayer.SourceUnitOfMeasure = gen4PrescriptionLayer.SourceUnit;
            prescriptionLayer.VariableRepresentation = gen4PrescriptionLayer.Representation;
            prescriptionLayer.RateColummName = gen4PrescriptionLayer.RateColumnName;
            // A null or empty reference is copied unchanged, so RemoveBraces is only ever called
            // with a non-empty string.
            prescriptionLayer.ProductRef = string.IsNullOrEmpty(gen4PrescriptionLayer.CropInputRef)
                ? gen4PrescriptionLayer.CropInputRef
                : GuidUtility.RemoveBraces(gen4PrescriptionLayer.CropInputRef);

            return prescriptionLayer;
        }
    }
}
