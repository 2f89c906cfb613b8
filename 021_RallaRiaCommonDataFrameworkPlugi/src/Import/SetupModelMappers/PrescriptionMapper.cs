/*
 * Converts card-model prescriptions into object-model prescriptions. The list method drops null
 * entries and passes each prescription, together with the target setup model, to the per-item
 * method. That method takes the common entity fields from the unique-entity mapper, then fills the
 * tagged entity reference, the prescription layers and the shape-file geometry. The setup model is
 * only forwarded to the layer mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class PrescriptionMapper : IPrescriptionMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IPrescriptionLayerMapper _prescriptionLayerMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public PrescriptionMapper() : this(new UniqueEntityMapper(), new PrescriptionLayerMapper(), new FileObjectMapper())
        {
        }

        public PrescriptionMapper(IUniqueEntityMapper uniqueEntityMapper, IPrescriptionLayerMapper prescriptionLayerMapper, IFileObjectMapper fileObjectMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _prescriptionLayerMapper = prescriptionLayerMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription> Map(List<CardModel.SetupModel.Prescription> gen4Prescriptions, RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel comSetupModel)
        {
            // A null list gives an empty list. An item whose entity mapping comes back null is
            // kept as a null entry, because the null filter runs before mapping.
            return gen4Prescriptions?.Where(x => x != null).Select(y => Map(y, comSetupModel)).ToList() ?? new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription>();
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription Map(CardModel.SetupModel.Prescription gen4Prescription, RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel comSetupModel)
        {
            var prescription = _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription>(gen4Prescription);
            // Stops before touching layers or geometry if the base mapping yields nothing.
            if (prescription == null)
            {
                return null;
            }
            // Null or empty references are kept as they are; only non-empty ones go through
            // GuidUtility.RemoveBraces.
            prescription.TaggedEntity =  string.IsNullOrEmpty(gen4Prescription.TaggedEntity) ? gen4Prescription.TaggedEntity : GuidUtility.RemoveBraces(gen4Prescription.TaggedEntity);
            prescription.PrescriptionLayers = _prescriptionLayerMapper.Map(gen4Prescription.PrescriptionLayer, comSetupModel);
            prescription.ShapeFilePrescriptionFile = _fileObjectMapper.Map(gen4Prescription.Geometry);
            return prescription;
        }
    }
}
