/*
 * Turns the ADAPT prescriptions of one field into PrescriptionLayer objects. The public Map picks
 * the catalog's prescriptions for the field. The private Map casts each one to a raster grid and
 * takes the first product lookup's unit as the layer's unit. It converts each cell's first rate
 * into that unit and derives the minimum, maximum and distinct rates from the converted values.
 * The representation for the minimum and maximum comes from the loss-of-GPS rate, and geometry,
 * bounding box and single rates are delegated to injected mappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using CommonUnitOfMeasure=AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using Prescription = AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class PrescriptionMapper : IPrescriptionMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        /// <summary>
        /// Maps the representation of the loss-of-GPS rate; that result becomes the representation
        /// of the minimum and maximum rates.
        /// </summary>
        private readonly IRepresentationMapper _representationMapper;

        /// <summary>
        /// Builds each collaborator with its concrete default class and passes them to the
        /// injecting constructor.
        /// </summary>
        public PrescriptionMapper()
            : this(new VariableNumberMapper(),
                new ChemicalMapper(),
                new FertilizerMapper(),
                new MbrMapper(),
                new GeometryMapper(),
                new CropVarietyMapper(),
                new RepresentationMapper())
        {
        }

        public PrescriptionMapper(IVariableNumberMapper variableNumberMapper,
            IChemicalMapper chemicalMapper,
            IFertilizerMapper fertilizerMapper,
            IMbrMapper mbrMapper,
            IGeometryMapper geometryMapper,
            ICropVarietyMapper cropVarietyMapper,
            IRepresentationMapper representationMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _mbrMapper = mbrMapper;
            _geometryMapper = geometryMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _representationMapper = representationMapper;
        }

        public List<PrescriptionLayer> Map(Field adaptField, Catalog catalog)
        {
            // A catalog with no prescriptions gives null rather than an empty list, so callers
            // must check for null.
            if (catalog.Prescriptions == null)
            {
                return null;
            }

            // Prescriptions are matched by the field's reference id and each match is mapped on
            // its own; one without a usable product unit becomes a null entry in the returned
            // list.
            return catalog.Prescriptions
                .Where(x => x.FieldId == adaptField.Id.ReferenceId)
                .Select(x => Map(x, catalog)).ToList();
        }

        private PrescriptionLayer Map(Prescription prescription, Catalog catalog)
        {
            // Every prescription is treated as a raster grid; the cast throws InvalidCastException
            // for any other Prescription subtype.
            var rasterGridPrescription = (RasterGridPrescription)prescription;
            var variableRepresentation = GetRepresentation(rasterGridPrescription);

            // The first product lookup's unit serves as the layer's source and target unit and as
            // the base unit into which every cell rate is converted.
            var uomOfFirstProduct = rasterGridPrescription.RxProductLookups != null
                    && rasterGridPrescription.RxProductLookups.Any()
                ? rasterGridPrescription.RxProductLookups.First().UnitOfMeasure
                : null;

            // Without that unit no rates can be normalized, so the whole prescription is mapped to
            // null.
            if (uomOfFirstProduct == null)
            {
                return null;
            }

            var rates = new List<double>();

            if (rasterGridPrescription.Rates != null)
            {
                // Rates stay an empty list when the grid has none, which later leaves the minimum
                // and maximum null.
                rates = ConvertRatesToSameUnits(
                        rasterGridPrescription.Rates,
                        prescription.RxProductLookups,
                        uomOfFirstProduct)
                    .ToList();
            }

            var field = catalog.Fields.FirstOrDefault(x => x.Id.ReferenceId == prescription.FieldId);

            // Minimum and maximum are taken from the full converted list, and Distinct only
            // shortens the stored Rates; e.g. cell rates 5, 0, 5, 8 give minimum 0, maximum 8 and
            // Rates [5, 0, 8].
            var prescriptionLayer = new PrescriptionLayer
            {
                Id = prescription.Id.FindRallaRiaId(),
                GeometryCollection = _geometryMapper.Map(rasterGridPrescription),
                LossOfGPSRate = _variableNumberMapper.Map(rasterGridPrescription.LossOfGpsRate),
                LastModified = DateTime.Today,
                Mbr = _mbrMapper.Map(rasterGridPrescription.BoundingBox),
                MaximumRate = GetMaximumRate(rates, variableRepresentation, uomOfFirstProduct),
                MinimumRate = GetMinimumRate(rates, variableRepresentation, uomOfFirstProduct),
                Name = prescription.Description,
                OutOfFieldRate = _variableNumberMapper.Map(rasterGridPrescription.OutOfFieldRate),
                ProductRef = GetProduct(catalog, rasterGridPrescription),
                Rates = rates.Distinct().ToList(),
                SignalType = new DefinedTypeValue(RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown),
                SourceUnitOfMeasure = uomOfFirstProduct.Code,
                TargetUnitOfMeasure = uomOfFirstProduct.Code,
                VariableRepresentation = variableRepresentation == null ? null : variableRepresentation.DomainId,
                RateColummName = ""
            };

            return prescriptionLayer;
        }

        /// <summary>
        /// Returns null when there is no loss-of-GPS rate, which leaves MinimumRate and MaximumRate
        /// null even when rates exist.
        /// </summary>
        private VariableRepresentation GetRepresentation(RasterGridPrescription rasterGridPrescription)
        {
            return rasterGridPrescription.LossOfGpsRate != null
                ? _representationMapper.Map(rasterGridPrescription.LossOfGpsRate.Representation)
                : null;
        }

        /// <summary>
        /// Wraps the smallest converted rate in a VariableNumber, using the unit found by code in
        /// the UnitSystemManager table; null when there are no rates or no representation.
        /// </summary>
        private VariableNumber GetMinimumRate(List<double> rates,
            VariableRepresentation representation,
            CommonUnitOfMeasure unitOfMeasure)
        {
            if (rates == null || !rates.Any() || representation == null)
            {
                return null;
            }

            var minValue = rates.Min();
            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure.Code], minValue);
        }

        /// <summary>
        /// Same as GetMinimumRate but with the largest converted rate.
        /// </summary>
        private VariableNumber GetMaximumRate(List<double> rates,
            VariableRepresentation representation,
            CommonUnitOfMeasure unitOfMeasure)
        {
            if (rates == null || !rates.Any() || representation == null)
            {
                return null;
            }

            var maxValue = rates.Max();
            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure.Code], maxValue);
        }

        /// <summary>
        /// Yields lazily, one value per cell and in cell order, so the output stays aligned with
        /// the grid cells; only the first rate of each cell is read.
        /// </summary>
        private IEnumerable<double> ConvertRatesToSameUnits(IEnumerable<RxCellLookup> rxRates, List<RxProductLookup> rxProductLookups, CommonUnitOfMeasure baseUnitOfMeasure)
        {
            var uomConverter = UnitOfMeasureConverter.Create(null);
            foreach (var rxRate in rxRates)
            {
                // A null or empty cell yields 0 instead of being skipped, so the cell count is
                // kept and 0 can become the minimum.
                if (rxRate == null || rxRate.RxRates == null || !rxRate.RxRates.Any())
                {
                    yield return 0;
                    continue;
                }

                // A cell's product is the lookup named by its first rate; if that lookup is
                // missing the cell also yields 0.
                var rxProduct = rxProductLookups.FirstOrDefault(x => x.Id.ReferenceId == rxRate.RxRates.First().RxProductLookupId);
                if (rxProduct == null)
                {
                    yield return 0;
                    continue;
                }

                var uomOfThisRxRate = rxProduct.UnitOfMeasure;

                // A product with no unit has its rate passed through unconverted.
                if (uomOfThisRxRate == null)
                {
                    yield return rxRate.RxRates.First().Rate;
                    continue;
                }

                // Rescales the rate from this cell's product unit to the first product's unit, so
                // all rates share one unit before min and max are taken.
                var convertedValue = uomConverter.Convert(
                    UnitSystemManager.Instance.UnitOfMeasures[uomOfThisRxRate.Code],
                    UnitSystemManager.Instance.UnitOfMeasures[baseUnitOfMeasure.Code],
                    rxRate.RxRates.First().Rate);

                yield return convertedValue;
            }
        }

        /// <summary>
        /// Looks up the grid's first product id in the catalog and returns that product's
        /// identifier as a string. Returns an empty string when there is no id or no match;
        /// SingleOrDefault throws if several products share the reference id.
        /// </summary>
        private string GetProduct(Catalog catalog, RasterGridPrescription prescription)
        {
            return catalog.Products
                .SingleOrDefault(x => x.Id.ReferenceId == prescription.ProductIds.FirstOrDefault())?.Id.FindRallaRiaId().ToString() ??
                   "";
        }

    }
}
