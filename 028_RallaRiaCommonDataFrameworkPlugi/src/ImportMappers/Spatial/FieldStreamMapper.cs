/*
 * Imports field-related streams from a card model into a shared setup model. Map walks three
 * stream collections in a fixed order: import/export streams first (field, boundary, then guidance
 * lines), then AB curve streams, then export streams (prescriptions and variety locators). Each
 * stream is imported before its contents go to the injected sub-mappers, and all of them write
 * into the same setup model. Guidance data (AB lines, circle tracks, curved track lines and AB
 * curves) is mapped only when the license manager reports the Guidance feature.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    using ObjectModel.Licensing;
    using System.Collections.Generic;

    public class FieldStreamMapper : IFieldStreamMapper
    {
        private readonly IABLineMapper _abLineMapper;
        private readonly ICircleTrackMapper _circleTrackMapper;
        private readonly ICurvedTrackLineMapper _curvedTrackLineMapper;
        private readonly IFieldPrescriptionMapper _fieldPrescriptionMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly IBoundaryMapper _boundaryMapper;
        /// <summary>
        /// Both constructors take the process-wide LicenseManager.Instance; it is not injected like
        /// the sub-mappers.
        /// </summary>
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// Argument order follows the injecting constructor's parameters, not the order the fields
        /// are declared in.
        /// </summary>
        public FieldStreamMapper() : this( new AbCurveMapper(),
                                           new ABLineMapper(),
                                           new BoundaryMapper(),
                                           new CircleTrackMapper(),
                                           new CurvedTrackLineMapper(),
                                           new FieldPrescriptionMapper(),
                                           new FieldMapper(),
                                           new VarietyLocatorMapper() 
        )
        {
        }

        public FieldStreamMapper(IAbCurveMapper abCurveMapper,
                                 IABLineMapper abLineMapper,
                                 IBoundaryMapper boundaryMapper,
                                 ICircleTrackMapper circleTrackMapper,
                                 ICurvedTrackLineMapper curvedTrackLineMapper,
                                 IFieldPrescriptionMapper fieldPrescriptionMapper,
                                 IFieldMapper fieldMapper,
                                 IVarietyLocatorMapper varietyLocatorMapper
        )
        {
            _abLineMapper = abLineMapper;
            _circleTrackMapper = circleTrackMapper;
            _curvedTrackLineMapper = curvedTrackLineMapper;
            _fieldPrescriptionMapper = fieldPrescriptionMapper;
            _fieldMapper = fieldMapper;
            _varietyLocatorMapper = varietyLocatorMapper;
            _abCurveMapper = abCurveMapper;
            _boundaryMapper = boundaryMapper;
            _licenseManager = LicenseManager.Instance;
        }

        /// <summary>
        /// The import/export pass runs first, so fields it adds to setupModel can be found by
        /// FindField in the later export pass. A null collection is skipped, and an empty one does
        /// nothing.
        /// </summary>
        public void Map(IRcdCardModel rcdCardModel,
                        ISetupModel setupModel)
        {
            if (rcdCardModel.FieldImportExportStreams != null)
            {
                foreach (var fieldImportExportStream in rcdCardModel.FieldImportExportStreams)
                {
                    MapFieldImportExportStreams(fieldImportExportStream, setupModel);
                }
            }

            if (rcdCardModel.FieldABCurveStreams != null)
            {
                foreach (var fieldAbCurveStream in rcdCardModel.FieldABCurveStreams)
                {
                    MapFieldAbCurves(fieldAbCurveStream, setupModel);
                }
            }

            if (rcdCardModel.FieldExportStreams != null)
            {
                foreach (var fieldPrescriptionStream in rcdCardModel.FieldExportStreams)
                {
                    MapFieldPrescriptionLayers(fieldPrescriptionStream, setupModel);
                }
            }
        }

        private void MapFieldPrescriptionLayers(IFieldExportStream fieldExportStream,
                                                ISetupModel setupModel)
        {
            // The using disposes the stream when the block ends, also when Import or a mapper
            // throws.
            using (fieldExportStream)
            {
                fieldExportStream.Import();

                _fieldPrescriptionMapper.Map(fieldExportStream, setupModel);

                // The list is created only when missing, so an existing list is kept and appended
                // to.
                if (setupModel.VarietyLocator == null)
                    setupModel.VarietyLocator = new List<RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator>();

                // If no field with this ID has been mapped, field is null and is passed on as is.
                var field = setupModel.FindField(fieldExportStream.FieldID);

                var varietyLocator = _varietyLocatorMapper.Map(fieldExportStream.VarietyLocatorLayer, field, setupModel);

                // A null result from the variety locator mapper adds nothing.
                if (varietyLocator != null)
                    setupModel.VarietyLocator.Add(varietyLocator);
            }
        }

        private void MapFieldImportExportStreams(IFieldImportExportStream fieldImportExportStream,
                                                 ISetupModel setupModel)
        {
            using (fieldImportExportStream)
            {
                fieldImportExportStream.Import();

                // Field and boundary are mapped whether or not guidance is licensed; only the
                // guidance part below is gated.
                MapField(fieldImportExportStream, setupModel);

                _boundaryMapper.Map(fieldImportExportStream.Boundary, setupModel);

                // On this early return the using block still disposes the stream, but the Release
                // call at the end is reached only on the licensed path.
                if (!IsGuidanceLicensed())
                {
                    return;
                }

                // The guidance mappers are keyed by the field ID, so a stream without a field
                // skips them.
                if (fieldImportExportStream.Field != null)
                {
                    _abLineMapper.Map(fieldImportExportStream.Field.ID, fieldImportExportStream.ABLines, setupModel);
                    _circleTrackMapper.Map(fieldImportExportStream.Field.ID, fieldImportExportStream.CircleTracks, setupModel);
                    _curvedTrackLineMapper.Map(fieldImportExportStream.Field.ID, fieldImportExportStream.CurvedTrackLines, setupModel);
                }

                fieldImportExportStream.Release();
            }
        }

        private void MapField(IFieldImportExportStream fieldImportExportStream,
                              ISetupModel setupModel)
        {
            if (fieldImportExportStream.Field == null)
            {
                return;
            }

            var field = setupModel.FindField(fieldImportExportStream.Field.ID);
            // A field whose ID is already in setupModel is left as it is. For example, two streams
            // with the same Field.ID produce a single entry.
            if (field == null)
            {
                if (setupModel.Fields == null)
                {
                    setupModel.Fields = new List<Field>();
                }

                setupModel.Fields.Add(_fieldMapper.Map(fieldImportExportStream.Field, setupModel));
            }
        }

        private void MapFieldAbCurves(IFieldABCurveStream fieldABCurveStream,
                                      ISetupModel setupModel)
        {
            // Without the license the method returns before Import, so the stream is never read.
            if (!IsGuidanceLicensed())
            {
                return;
            }

            fieldABCurveStream.Import();

            _abCurveMapper.Map(fieldABCurveStream.ABCurves,
                setupModel);
            // Dispose is called directly rather than through a using, so it runs only if Import
            // and the mapper return normally.
            fieldABCurveStream.Dispose();
        }

        private bool IsGuidanceLicensed()
        {
            // The license is queried again on every call, once for each stream that is mapped.
            return _licenseManager.IsFeatureSupported(LicenseFeature.Guidance);
        }
}
}
