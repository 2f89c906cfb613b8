/*
 * Builds the export stream for one eic field from a setup model's prescription layers, variety
 * locator and reference layer. The base class holds the factory and the two layer mappers and
 * returns null; the derived mapper adds a prescription layer mapper and does the work. A stream is
 * created only when the field has prescription layers or a variety locator. A reference layer is
 * attached only to such a stream.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public class FieldExportStreamMapperBase : IFieldExportStreamMapper
    {
        protected readonly IRcdModelFactory Factory;
        protected readonly IVarietyLocatorMapper VarietyLocatorMapper;
        protected readonly IReferenceLayerMapper ReferenceLayerMapper;

        /// <summary>
        /// Creates the default variety locator and reference layer mappers from the same factory.
        /// </summary>
        public FieldExportStreamMapperBase(IRcdModelFactory factory) : this(factory, new VarietyLocatorMapper(factory), new ReferenceLayerMapper(factory))
        {
        }

        public FieldExportStreamMapperBase(IRcdModelFactory factory, IVarietyLocatorMapper varietyLocatorMapper, IReferenceLayerMapper referenceLayerMapper)
        {
            Factory = factory;
            VarietyLocatorMapper = varietyLocatorMapper;
            ReferenceLayerMapper = referenceLayerMapper;
        }

        /// <summary>
        /// Returns null for every field; subclasses override it to produce a stream.
        /// </summary>
        public virtual IFieldExportStream Map(IField eicField, ISetupModel cdfSetupModel)
        {
            return null;
        }
    }

    public class FieldExportStreamMapper : FieldExportStreamMapperBase
    {
        private readonly IFieldPrescriptionLayerMapper _fieldPrescriptionLayerMapper;

        public FieldExportStreamMapper(IRcdModelFactory factory, IFieldPrescriptionLayerMapper fieldPrescriptionLayerMapper) : base(factory)
        {
            _fieldPrescriptionLayerMapper = fieldPrescriptionLayerMapper;
        }

        public FieldExportStreamMapper(IRcdModelFactory factory, IVarietyLocatorMapper varietyLocatorMapper, IFieldPrescriptionLayerMapper fieldPrescriptionLayerMapper, IReferenceLayerMapper referenceLayerMapper) : base(factory, varietyLocatorMapper, referenceLayerMapper)
        {
            _fieldPrescriptionLayerMapper = fieldPrescriptionLayerMapper;
        }

        public override IFieldExportStream Map(IField eicField, ISetupModel cdfSetupModel)
        {
            // A missing field or setup model yields no stream rather than an exception.
            if (eicField == null || cdfSetupModel == null)
            {
                return null;
            }

            // The eic field's ID is the key for the variety locator search, the source field
            // lookup and the reference layer search.
            var cdfVarietyLocatorLayer = GetVarietyLocator(cdfSetupModel, eicField.ID);

            var cdfField = cdfSetupModel.FindField(eicField.ID);
            var prescriptionLayers = _fieldPrescriptionLayerMapper.Map(cdfField, cdfSetupModel);

            // A field with neither prescription layers nor a variety locator gets no stream, even
            // if it has a reference layer, because the reference layer is read only after this
            // check.
            if (cdfVarietyLocatorLayer == null && prescriptionLayers == null)
            {
                return null;
            }
            var eicFieldExportStream = Factory.CreateFieldExportStream(eicField);
            if (prescriptionLayers != null)
            {
                eicFieldExportStream.PrescriptionLayers = prescriptionLayers;
            }
            if (cdfVarietyLocatorLayer != null)
            {
                // Mapped only when a locator is tagged to this field; otherwise the property is
                // left as the factory created it.
                eicFieldExportStream.VarietyLocatorLayer = VarietyLocatorMapper.Map(cdfVarietyLocatorLayer);
            }
            var cdfReferenceLayer = GetReferenceLayer(cdfSetupModel, eicField.ID);
            if (cdfReferenceLayer != null)
            {
                var eicReferenceLayer = ReferenceLayerMapper.Map(cdfReferenceLayer);
                // A reference layer the mapper returns null for is dropped; a mapped one becomes
                // the stream's only reference layer.
                if (eicReferenceLayer != null)
                {
                    eicFieldExportStream.ReferenceLayers = new List<IReferenceLayer> { eicReferenceLayer };
                }
            }

            return eicFieldExportStream;
        }

        private VarietyLocator GetVarietyLocator(ISetupModel cdfSetupModel, System.Guid fieldId)
        {
            if (cdfSetupModel.VarietyLocator == null ||
                !cdfSetupModel.VarietyLocator.Any())
            {
                return null;
            }

            // SingleOrDefault returns null when no locator is tagged to the field and throws when
            // more than one is, so each field may carry at most one.
            return cdfSetupModel.VarietyLocator.SingleOrDefault(
                x => x.TaggedEntity != null && x.TaggedEntity.Id == fieldId);
        }

        private ReferenceLayer GetReferenceLayer(ISetupModel cdfSetupModel, System.Guid fieldId)
        {
            if (cdfSetupModel.ReferenceLayers == null ||
                !cdfSetupModel.ReferenceLayers.Any())
            {
                return null;
            }

            // Follows the same rule as the variety locator: no match gives null, and more than one
            // layer tagged to the field throws.
            return cdfSetupModel.ReferenceLayers.SingleOrDefault(
                x => x.TaggedEntity != null && x.TaggedEntity.Id == fieldId);
        }
    }
}
