/*
 * Turns the ADAPT working data readings of one spatial record into value items. Each item gets the
 * time elapsed since a given start, plus a variable number and defined value taken from injected
 * mappers. Product index readings also get a product: the reading's value is looked up as a
 * reference id in the ADAPT catalog, and that product is then found again in the framework's
 * Products. Catalog lookups are cached in an instance dictionary, so the cache is shared across
 * every call on the same mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ValueItemMapper : IValueItemMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IDefinedTypeMapper _definedTypeMapper;
        /// <summary>
        /// Keyed by catalog reference id; a miss is stored as null too, so an unknown id is
        /// searched in the catalog only once per mapper instance.
        /// </summary>
        private readonly IDictionary<double, Product> _products = new Dictionary<double, Product>();

        public ValueItemMapper() : this(new VariableNumberMapper(), new DefinedTypeMapper())
        {
        }

        public ValueItemMapper(IVariableNumberMapper variableNumberMapper, IDefinedTypeMapper definedTypeMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _definedTypeMapper = definedTypeMapper;
        }

        /// <summary>
        /// The result is lazy: nothing is mapped until it is enumerated, and each enumeration
        /// repeats the mapping.
        /// </summary>
        public IEnumerable<ValueItem> Map(IEnumerable<WorkingData> workingDatas, SpatialRecord spatialRecord, DateTime startDate, Catalog catalog, Products products)
        {
            // Working data sharing a RallaRia long id yields one value item only, and readings
            // with no meter value in the record are dropped.
            return workingDatas.CDFDistinctBy(x => x.Id.FindRallaRiaLongId()).Select(
                workingData => Map(workingData, spatialRecord, startDate, catalog, products)).Where(
                valueItem => valueItem != null);
        }

        private ValueItem Map(WorkingData workingData, SpatialRecord spatialRecord, DateTime startDate, Catalog catalog, Products products)
        {
            var meterValue = spatialRecord.GetMeterValue(workingData);
            if (meterValue == null)
            {
                // A null here is the case the public Map filters out.
                return null;
            }

            var valueItem = new ValueItem(0)
            {
                SessionElapsedTime = (long)spatialRecord.Timestamp.Subtract(startDate).TotalMilliseconds,
                VariableNumber = _variableNumberMapper.Map(meterValue),
                DefinedValue = _definedTypeMapper.Map(meterValue),
                WorkingDataId =  workingData.Id.FindRallaRiaLongId()
            };

            // If VariableNumber or its Representation is null, the comparison is false and no
            // product is looked up.
            if (valueItem.VariableNumber?.Representation?.DomainId == RepresentationInstanceList.vrProductIndex.DomainId)
            {
                // A meter value that is not numeric becomes null through the cast, so the product
                // stays null.
                valueItem.Product = FindAndMapProductData(meterValue as NumericRepresentationValue, products, catalog);
            }

            return valueItem;
        }

        private UniqueEntity FindAndMapProductData(NumericRepresentationValue productIndexRepresentationValue, Products products, Catalog catalog)
        {
            if (productIndexRepresentationValue?.Value?.Value == null)
            {
                return null;
            }

            var productRefId = productIndexRepresentationValue.Value.Value;
            Product product;

            if (_products.ContainsKey(productRefId))
            {
                product = _products[productRefId];
            } else
            {
                // SingleOrDefault gives null when no catalog product matches and throws when more
                // than one does.
                product = catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == productRefId);
                _products.Add(productRefId, product);
            }

            if (product == null)
            {
                return null;
            }

            // The catalog product's id is translated to its RallaRia id, which selects the
            // matching framework product.
            var id = product.Id.FindRallaRiaId();
            return products.FindProduct(id);
        }
    }
}
