/*
 * Converts ADAPT fields into setup Field objects, resolving each field's farm from the catalog and
 * that farm's grower, then mapping them through the injected farm and client mappers and the area
 * through the variable number mapper. The list overload filters by the setup/document context item
 * before mapping; unlike the farm mapper it returns an empty list for null input and keeps null
 * results.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Farm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        public FieldMapper()
            : this(new FarmMapper(), new ClientMapper(), new VariableNumberMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper, IClientMapper clientMapper, IVariableNumberMapper variableNumberMapper)
        {
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
            _variableNumberMapper = variableNumberMapper;
        }

        public List<Field> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> fields, Context isSetupOrDoc)
        {
            if (fields == null)
            {
                return new List<Field>();
            }

            // A field passes when it has no IsSetupOrDoc item or has one valued Context.Setup; a
            // field with an empty context list passes because All is true when there are no
            // elements.
            if (isSetupOrDoc == Context.Setup)
            {
                fields = fields.Where(x => x.ContextItems.All(y => y.Code != ContextItemCodes.IsSetupOrDoc ||
                                                x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Setup.ToString())))
                               .ToList();
            }
            return fields.Select(x => Map(catalog, x)).ToList();
        }

        public Field Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field)
        {
            if (field == null)
            {
                return null;
            }

            // farm is null when the catalog has no farms or none matches FarmId, and then the
            // grower is null too, so the farm and client mappers both receive null.
            var farm = GetFarmForField(catalog, field.FarmId);
            var grower = GetGrowerForFarm(catalog, farm);

            var returnField = new Field()
            {
                Name = field.Description,
                Farm = _farmMapper.Map(catalog, farm),
                Client = _clientMapper.Map(grower),
                Area = _variableNumberMapper.Map(field.Area),
            };

            // The id is looked up after Name, Farm and Client are mapped because their names are
            // passed into the lookup.
            returnField.Id = field.Id.FindRallaRiaId(returnField.Name, returnField.Farm?.Name, returnField.Client?.Name);

            // LastModified is set only when time scopes exist, leaving its default value
            // otherwise.
            if (field.TimeScopes != null && field.TimeScopes.Any())
            {
                var timescopes = field.TimeScopes;
                returnField.LastModified = timescopes.GetLastModified();
            }

            return returnField;
        }
        private Farm GetFarmForField(Catalog catalog, int? farmId)
        {
            var farms = catalog.Farms;
            if (farms == null)
            {
                return null;
            }
            return farms.SingleOrDefault(x => x.Id.ReferenceId == farmId);
        }

        private Grower GetGrowerForFarm(Catalog catalog, Farm farm)
        {
            if (farm == null || catalog.Growers == null)
            {
                return null;
            }
            return catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == farm.GrowerId);
        }
    }
}
