/*
 * Converts the framework's prescriptions into ADAPT raster-grid prescriptions for one field and
 * registers each result in the shared catalog. The public Map flattens prescriptions into their
 * layers and maps each layer. A layer already in the catalog is returned as it is. Otherwise its
 * raster grid becomes row-major rate cells, cell sizes in metres and product lookups. Catalog
 * reads and appends happen under one static lock, and the product lookup list is filled as a side
 * effect while the rates are enumerated.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AgGateway.ADAPT.ApplicationDataModel.ADM;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.Logistics;
    using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;

    using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

    public class PrescriptionMapper : IPrescriptionMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly ICropNutritionProductMapper _cropNutritionProductMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IBoundingBoxMapper _boundingBoxMapper;
        private readonly IRxRatesRateMapper _rxRatesRateMapper;
        private readonly ICropVarietyProductMapper _cropVarietyProductMapper;

        /// <summary>
        /// Builds the default concrete mappers; the second constructor lets callers supply their
        /// own.
        /// </summary>
        public PrescriptionMapper()
            : this(
                new UniqueIdMapper(),
                new CropProtectionProductMapper(),
                new CropNutritionProductMapper(),
                new NumericRepresentationValueMapper(),
                new BoundingBoxMapper(),
                new RxRatesMapper(),
                new CropVarietyProductMapper())
        {
        }

        public PrescriptionMapper(
            IUniqueIdMapper uniqueIdMapper,
            ICropProtectionProductMapper cropProtectionProductMapper,
            ICropNutritionProductMapper cropNutritionProductMapper,
            INumericRepresentationValueMapper numericRepresentationValueMapper,
            IBoundingBoxMapper boundingBoxMapper,
            IRxRatesRateMapper rxRatesRateMapper,
            ICropVarietyProductMapper cropVarietyProductMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _cropNutritionProductMapper = cropNutritionProductMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _boundingBoxMapper = boundingBoxMapper;
            _rxRatesRateMapper = rxRatesRateMapper;
            _cropVarietyProductMapper = cropVarietyProductMapper;
        }

        /// <summary>
        /// Returns an empty list for a null input. Null prescriptions and prescriptions without
        /// layers are skipped, and each layer yields at most one result. Layers that map to null,
        /// such as those without a raster grid, are dropped. A layer already in the catalog returns
        /// the cached instance, so a repeated layer id puts the same object in the list more than
        /// once.
        /// </summary>
        public List<AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription> Map(List<ObjectModel.Setup.Prescription> prescriptions, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog catalog)
        {
            if (prescriptions == null)
            {
                return new List<AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription>();
            }

            return
                prescriptions.Where(p => p?.PrescriptionLayers != null)
                    .SelectMany(x => x.PrescriptionLayers)
                    .Select(x => Map(x, field, catalog))
                    .Where(x => x != null)
                    .ToList();
        }

        /// <summary>
        /// Static, so it is shared by every PrescriptionMapper instance and serialises access to
        /// catalog.Prescriptions across threads.
        /// </summary>
        private static readonly object Threadlock = new object();

        private AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription Map(PrescriptionLayer prescriptionLayer, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog catalog)
        {
            if (prescriptionLayer == null)
            {
                return null;
            }

            // Reuse check: a catalog prescription whose RallaRia id equals this layer's id was
            // mapped earlier and is returned unchanged.
            lock (Threadlock)
            {
                var searchPrescription = catalog.Prescriptions.FirstOrDefault(x => x.Id.FindRallaRiaId() == prescriptionLayer.Id);
                if (searchPrescription != null)
                {
                    return searchPrescription;
                }
            }

            // Only the first geometry is considered, and the layer needs at least one because
            // First throws on an empty collection. A shape that is not a RasterGrid makes the
            // layer map to null, and the caller filters it out.
            var rasterGrid = prescriptionLayer.GeometryCollection.First().Shape as RasterGrid;
            if (rasterGrid == null)
            {
                return null;
            }

            var cellHeight = GetCellHeight(prescriptionLayer, rasterGrid);
            var cellWidth = this.GetCellWidth(prescriptionLayer, rasterGrid);
            // Starts empty and is filled by GetProductLookup while the rates are enumerated.
            // GetRates is lazy, so nothing runs until rates.ToList() in the initializer below.
            var productLookups = new List<RxProductLookup>();
            var rates = this.GetRates(rasterGrid, productLookups, catalog);

            // RxProductLookups receives the same list instance that the rate enumeration filled,
            // so each rate's lookup reference points at an entry in it.
            var rasterGridPrescription = new RasterGridPrescription
                                             {
                                                 Description = prescriptionLayer.Name,
                                                 FieldId = field.Id.ReferenceId,
                                                 CropZoneId = FindCropZoneId(field, catalog),
                                                 OperationType = this.DetermineOperationType(prescriptionLayer, catalog),
                                                 ProductIds = this.FindAndMapProducts(prescriptionLayer, catalog),
                                                 LossOfGpsRate = this._numericRepresentationValueMapper.Map(prescriptionLayer.LossOfGPSRate),
                                                 OutOfFieldRate = this._numericRepresentationValueMapper.Map(prescriptionLayer.OutOfFieldRate),
                                                 ColumnCount = rasterGrid.NumberOfColumns,
                                                 RowCount = rasterGrid.NumberOfRows,
                                                 BoundingBox = this._boundingBoxMapper.Map(prescriptionLayer.Mbr),
                                                 CellHeight = cellHeight,
                                                 CellWidth = cellWidth,
                                                 Origin = rasterGrid.Origin == null ? null : rasterGrid.Origin.ToAdaptPoint(),
                                                 Rates = rates.ToList(),
                                                 RxProductLookups = productLookups
                                             };

            // Attaches the source layer id to the new prescription's id, which the catalog reuse
            // check compares through FindRallaRiaId.
            rasterGridPrescription.Id.UniqueIds.Add(this._uniqueIdMapper.Map<Guid>(prescriptionLayer.Id));

            // Concat builds a new sequence that includes the new prescription, and it replaces
            // catalog.Prescriptions under the shared lock.
            lock (Threadlock)
            {
                catalog.Prescriptions = catalog.Prescriptions.Concat(new[] { rasterGridPrescription });
            }

            return rasterGridPrescription;
        }

        /// <summary>
        /// Yields one cell lookup per grid cell in row-major order: with 2 rows and 3 columns, row
        /// 1, column 2 is the sixth item, at index 1*3+2 = 5. The grid's enumerable holds columns,
        /// so a cell is addressed as columns[col].Cells[row]. A null enumerable yields nothing.
        /// </summary>
        private IEnumerable<RxCellLookup> GetRates(RasterGrid rastergrid, List<RxProductLookup> productLookups, Catalog catalog)
        {
            if (rastergrid.EnumerableRasterGrid == null)
            {
                yield break;
            }

            var rasterGridColumns = rastergrid.EnumerableRasterGrid.ToList();
            for (var row = 0; row < rastergrid.NumberOfRows; row++)
            {
                for (var col = 0; col < rastergrid.NumberOfColumns; col++)
                {
                    // An empty cell still yields a lookup with no rates, so every later cell keeps
                    // its position in the flat list.
                    if (!rasterGridColumns[col].Cells[row].Values.Any())
                    {
                        yield return new RxCellLookup { RxRates = new List<RxRate>() };
                        continue;
                    }

                    // Only the first value of the cell is exported. Its product and unit pick or
                    // create the shared product lookup, and the rate carries that lookup's
                    // reference id.
                    var productLookup = GetProductLookup(rasterGridColumns[col].Cells[row], productLookups, catalog);
                    yield return this._rxRatesRateMapper.Map(rasterGridColumns[col].Cells[row].Values.First().TargetValue, productLookup.Id.ReferenceId);
                }
            }
        }

        /// <summary>
        /// Returns one lookup per distinct pair of catalog product reference id and target unit
        /// code, and appends new pairs to productLookups. A cell whose ProductId has no catalog
        /// product gets a null ProductId, so all such cells with the same unit share one lookup.
        /// The unit comes from the cell's first value, so the cell must have at least one.
        /// </summary>
        private RxProductLookup GetProductLookup(RasterGridCell rasterGridCell, List<RxProductLookup> productLookups, Catalog catalog)
        {
            var product = catalog.FindBy<AgGateway.ADAPT.ApplicationDataModel.Products.Product>(products => products.FirstOrDefault(x => x.Id.FindRallaRiaId() == rasterGridCell.ProductId));
            int? productId = null;
            if (product != null)
            {
                productId = product.Id.ReferenceId;
            }

            var productLookup = new RxProductLookup { ProductId = productId, UnitOfMeasure = new UnitOfMeasure { Code = rasterGridCell.Values.First().TargetUnitOfMeasure.DomainID } };

            var existingProductLookup = productLookups.FirstOrDefault(x => x.ProductId == productLookup.ProductId && x.UnitOfMeasure.Code == productLookup.UnitOfMeasure.Code);
            if (existingProductLookup != null)
            {
                return existingProductLookup;
            }

            productLookups.Add(productLookup);

            return productLookup;
        }

        /// <summary>
        /// Width per cell in metres: the north-east and north-west corners of the layer's bounding
        /// box are converted to UTM, and the easting difference is split over the columns. For
        /// example, eastings 500300 and 500000 over 30 columns give 10 m. A layer without a
        /// bounding box gets null.
        /// </summary>
        private NumericRepresentationValue GetCellWidth(PrescriptionLayer prescriptionLayer, RasterGrid rastergrid)
        {
            if (prescriptionLayer.Mbr == null)
            {
                return null;
            }

            var northEastUtm = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();
            var northWestUtm = new Point(prescriptionLayer.Mbr.West.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();

            var width = (northEastUtm.Easting - northWestUtm.Easting) / rastergrid.NumberOfColumns;

            // The value is tagged with the vrLatitude representation and the unit code m, the same
            // as the cell height.
            var cellHeightModelRepresentation = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude.ToModelRepresentation();
            var cellHeightModelUnitOfMeasure = new UnitOfMeasure { Code = "m" };
            var cellHeightNumericValue = new NumericValue(cellHeightModelUnitOfMeasure, width);
            return new NumericRepresentationValue(cellHeightModelRepresentation, cellHeightNumericValue) { UserProvidedUnitOfMeasure = cellHeightModelUnitOfMeasure };
        }

        /// <summary>
        /// Height per cell in metres: the northing difference between the north-east and south-east
        /// corners is divided by the row count, so 200 m over 20 rows gives 10 m. The result is
        /// null when the layer has no bounding box.
        /// </summary>
        private static NumericRepresentationValue GetCellHeight(PrescriptionLayer prescriptionLayer, RasterGrid rastergrid)
        {
            if (prescriptionLayer.Mbr == null)
            {
                return null;
            }

            var southEastUtm = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.South.SourceValue).ToUtmPoint();
            var northEastUtm = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();

            var height = (northEastUtm.Northing - southEastUtm.Northing) / rastergrid.NumberOfRows;

            var cellHeightModelRepresentation = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude.ToModelRepresentation();
            var cellHeightModelUnitOfMeasure = new UnitOfMeasure { Code = "m" };
            var cellHeightNumericValue = new NumericValue(cellHeightModelUnitOfMeasure, height);
            return new NumericRepresentationValue(cellHeightModelRepresentation, cellHeightNumericValue) { UserProvidedUnitOfMeasure = cellHeightModelUnitOfMeasure };
        }

        /// <summary>
        /// Finds the layer's product by comparing the string form of each catalog product's
        /// RallaRia id with ProductRef; SingleOrDefault throws if more than one matches. Crop
        /// protection products give CropProtection and crop nutrition products give Fertilizing.
        /// Anything else, including no match, gives Unknown.
        /// </summary>
        private OperationTypeEnum DetermineOperationType(ObjectModel.Setup.PrescriptionLayer prescriptionLayer, Catalog catalog)
        {
            var operationProduct = catalog.Products.SingleOrDefault(x => x.Id.FindRallaRiaId().ToString() == prescriptionLayer.ProductRef);
            if (operationProduct == null)
            {
                return OperationTypeEnum.Unknown;
            }

            if (operationProduct is AgGateway.ADAPT.ApplicationDataModel.Products.CropProtectionProduct)
            {
                return OperationTypeEnum.CropProtection;
            }

            return operationProduct is AgGateway.ADAPT.ApplicationDataModel.Products.CropNutritionProduct
                       ? OperationTypeEnum.Fertilizing
                       : OperationTypeEnum.Unknown;
        }

        /// <summary>
        /// Takes the first catalog crop zone whose FieldId equals the field's reference id, or null
        /// when there is none.
        /// </summary>
        private static int? FindCropZoneId(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog catalog)
        {
            var cropZone = catalog.FindBy<AgGateway.ADAPT.ApplicationDataModel.Logistics.CropZone>(zones => zones.FirstOrDefault(x => x.FieldId == field.Id.ReferenceId));
            return cropZone?.Id.ReferenceId;
        }

        /// <summary>
        /// Uses the same ProductRef match as DetermineOperationType and returns a list of zero or
        /// one product reference ids.
        /// </summary>
        private List<int> FindAndMapProducts(ObjectModel.Setup.PrescriptionLayer prescriptionLayer, Catalog catalog)
        {
            var product = catalog.Products.SingleOrDefault(x => x.Id.FindRallaRiaId().ToString() == prescriptionLayer.ProductRef);
            if (product == null)
            {
                return new List<int>();
            }

            return new List<int> { product.Id.ReferenceId };
        }
    }
}
