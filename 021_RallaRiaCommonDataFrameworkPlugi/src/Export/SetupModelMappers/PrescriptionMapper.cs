using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <Summary>
    /// Maps part of a COM Setup object to a Gen4 Prescription Object.
    /// </Summary>
    public class PrescriptionMapper : IPrescriptionMapper
    {
        /// <summary>
        /// Assembles a prescription from its named spatial item, its layers and its shape file
        /// geometry.
        /// </summary>
        private readonly INamedSpatialItemMapper _namedSpatialItemMapper;
        private readonly IPrescriptionLayerMapper _prescriptionLayerMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public PrescriptionMapper() : this(new NamedSpatialItemMapper(), new PrescriptionLayerMapper(), new FileObjectMapper())
        {
        }

        public PrescriptionMapper(
            INamedSpatialItemMapper namedSpatialItemMapper,
            IPrescriptionLayerMapper prescriptionLayerMapper,
            IFileObjectMapper fileObjectMapper)
        {
            _namedSpatialItemMapper = namedSpatialItemMapper;
            _prescriptionLayerMapper = prescriptionLayerMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        /// <Summary>
        /// Maps a list of COM Prescription objects to a list of Gen4 Prescription objects.
        /// </Summary>
        /// <param name="comPrescriptions"> A List of COM Prescription object to be mapped.</param>
        /// <returns>If input list is null, returns empty Gen4 Prescription list.
        /// Otherwise, returns the input COM Prescription Object mapped into a Gen4 Prescription object.</returns>
        public List<Prescription> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription> comPrescriptions)
        {
            // A null list gives an empty list, and null prescriptions are skipped before mapping.
            return (comPrescriptions == null
                ? null
                : comPrescriptions.Where(x => x != null).Select(Map).ToList()) ?? new List<Prescription>();
        }

        /// <summary>
        /// Maps a COM Prescription object to a Gen4 Prescription object.
        /// </summary>
        /// <param name="comPrescription">The COM Prescription object to be mapped</param>
        /// <returns>If the input COM Prescription object is null, returns null.
        /// Otherwise, returns the input COM Prescription object mapped into a Gen4 Prescription object</returns>
        private Prescription Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Prescription comPrescription)
        {
            // The named-spatial-item mapper creates the object and fills the shared fields. If it
            // returns null, no layers or geometry are mapped.
            var gen4Prescription = _namedSpatialItemMapper.Map<Prescription>(comPrescription);

            if (gen4Prescription == null)
            {
                // This null still ends up in the resulting list, since filtering only removes null
                // inputs.
                return null;
            }

            gen4Prescription.TaggedEntity = comPrescription.TaggedEntity;
            // The layer mapper never returns null, so PrescriptionLayer is always a list, possibly
            // empty.
            gen4Prescription.PrescriptionLayer = _prescriptionLayerMapper.Map(comPrescription.PrescriptionLayers);
            gen4Prescription.Geometry = _fileObjectMapper.Map(comPrescription.ShapeFilePrescriptionFile);

            return gen4Prescription;
        }
    }
}
