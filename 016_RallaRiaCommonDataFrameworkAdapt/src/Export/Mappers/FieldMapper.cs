/*
 * Maps CDF setup fields into ADAPT fields held in the catalog, resolving each field's farm through
 * the farm mapper and attaching any prescriptions tagged to that field. A field already in the
 * catalog with the same RallaRia id is returned unchanged, so repeated calls, including those from
 * the boundary mapper, add no duplicates. A new field gets its area, name, time scopes and a
 * context item holding the Context value. It is added to the catalog only after its prescriptions
 * have been mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IPrescriptionMapper _prescriptionMapper;
        private readonly TimeScopeMapper _timeScopeMapper;

        public FieldMapper()
            : this(new UniqueIdMapper(), new NumericRepresentationValueMapper(), new FarmMapper(), new PrescriptionMapper()) { }

        public FieldMapper(IUniqueIdMapper uniqueIdMapper,
            INumericRepresentationValueMapper numericRepresentationValueMapper,
            IFarmMapper farmMapper,
            IPrescriptionMapper prescriptionMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _farmMapper = farmMapper;
            _prescriptionMapper = prescriptionMapper;
            _timeScopeMapper = new TimeScopeMapper();
        }

        /// <summary>
        /// A null setup model or field list gives null; null fields give null entries in the
        /// result.
        /// </summary>
        public List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> Map(ISetupModel setupModel, Catalog catalog, Context isSetupOrDoc)
        {
            return setupModel?.Fields?.Select(x => Map(x, catalog, isSetupOrDoc, setupModel)).ToList();
        }

        public AgGateway.ADAPT.ApplicationDataModel.Logistics.Field Map(Field field, Catalog catalog, Context isSetupOrDoc, ISetupModel setupModel)
        {
            if (field == null) return null;

            // The first catalog field whose FindRallaRiaId result equals field.Id is returned
            // unchanged, so its farm, prescriptions and context item are not revisited.
            var adaptField = catalog.FindBy<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field>(fields => fields.FirstOrDefault(f => f.Id.FindRallaRiaId() == field.Id));
            if (adaptField != null) return adaptField;

            adaptField = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Field
            {
                Area = _numericRepresentationValueMapper.Map(field.Area),
                Description = field.Name,
                FarmId = MapFarm(field, catalog, isSetupOrDoc),
                GuidanceGroupIds = new List<int>(),
                TimeScopes = MapTimeScopes(field.LastModified, catalog),
                ContextItems = new List<ContextItem>
                {
                    new ContextItem
                    {
                        Code = ContextItemCodes.IsSetupOrDoc,
                        Value = isSetupOrDoc.ToString()
                    }
                }
            };
            adaptField.Id.UniqueIds.Add(_uniqueIdMapper.Map(field.Id));

            // A prescription matches when its TaggedEntity string equals the text of
            // field.Id.ToString(); null prescriptions are skipped by the ?. check.
            var prescriptions = setupModel?.Prescriptions?.Where(x => x?.TaggedEntity == field.Id.ToString()).ToList();
            // The prescription mapper is called only with a non-empty list, and it receives the
            // new field before the field enters the catalog.
            if (prescriptions != null && prescriptions.Any())
            { 
                _prescriptionMapper.Map(prescriptions, adaptField, catalog);
            }

            catalog.AddToCollection(adaptField);
            return adaptField;
        }

        private List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> MapTimeScopes(DateTime? lastModified, Catalog catalog)
        {
            var timeScope = _timeScopeMapper.Map(lastModified, catalog, DateContextEnum.EntityLastModified);
            // A missing time scope yields an empty list rather than null.
            if (timeScope == null) return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>();
            return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> { timeScope };

        }

        /// <summary>
        /// A farm takes precedence over a client, and FarmId becomes 0 when the farm mapper returns
        /// null. With the default FarmMapper, the client path builds a new farm for each field that
        /// has no Farm.
        /// </summary>
        private int MapFarm(Field field, Catalog catalog, Context isSetupOrDoc)
        {
            var farm = field.Farm != null ? _farmMapper.Map(field.Farm, catalog, isSetupOrDoc) : _farmMapper.Map(field.Client, catalog, isSetupOrDoc);

            return farm?.Id.ReferenceId ?? 0;
        }
    }
}
