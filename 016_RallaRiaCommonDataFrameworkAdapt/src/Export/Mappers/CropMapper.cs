/*
 * Converts setup crop records into ADAPT Crop objects kept in a catalog. The list overload passes
 * each record through the single-record overload, drops null results, and returns an empty list
 * for a null input. The single-record overload returns a catalog crop that already carries the
 * record's long id. Otherwise it builds a new crop with name, reference weight, payable moisture
 * and a context item holding the setup-or-document flag, registers it in the catalog, and returns
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Crop = AgGateway.ADAPT.ApplicationDataModel.Products.Crop;
using Catalog = AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CropMapper : ICropMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        /// <summary>
        /// Uses the concrete id and numeric-value mappers when no others are injected.
        /// </summary>
        public CropMapper()
            : this(new UniqueIdMapper(), new NumericRepresentationValueMapper())
        {
        }

        public CropMapper(IUniqueIdMapper uniqueIdMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public List<Crop> Map(IEnumerable<ObjectModel.Setup.Crop> cdfCrops, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfCrops == null)
            {
                return new List<Crop>();
            }

            // Null entries in the input map to null here, so the filter keeps them out of the
            // result.
            return cdfCrops.Select(x => Map(x, catalog, isSetupOrDoc)).Where(c => c != null).ToList();
        }

        public Crop Map(ObjectModel.Setup.Crop cdfCrop, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfCrop == null)
            {
                return null;
            }

            // Reuse a catalog crop whose RallaRia long id equals this record's Id, so that
            // repeated exports do not add the same crop twice.
            var existingCrop = catalog.FindBy<Crop>(crops => crops.FirstOrDefault(c => c.Id.FindRallaRiaLongId() == cdfCrop.Id));
            if (existingCrop != null)
            {
                return existingCrop;
            }

            #region Crop

            var newCrop = new Crop
                {
                    Name = cdfCrop.Name,
                    ReferenceWeight = _numericRepresentationValueMapper.Map(cdfCrop.Weight),
                    StandardPayableMoisture = _numericRepresentationValueMapper.Map(cdfCrop.StandardPayableMoisture),
                    ContextItems = new List<ContextItem> { new ContextItem { Code = ContextItemCodes.IsSetupOrDoc, Value = isSetupOrDoc.ToString() } }
                };
            // Storing the record's Id as a unique id is what lets the lookup above match this crop
            // on later calls.
            newCrop.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(cdfCrop.Id));

            // Registering the crop before returning lets a later record with the same Id find it.
            catalog.AddToCollection(newCrop);
            return newCrop;

            #endregion Crop
        }
    }
}
