/*
 * Converts RCD fields into common-model Field objects, creating a new Field on every call without
 * looking it up or adding it to the setup model. Area is converted using the setup model's unit
 * system, and the farm is resolved through the farm mapper, which reuses one Farm per ID.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IFarmMapper _farmMapper;
        private readonly EntityMapper _entityMapper;

        public FieldMapper()
            : this(new FarmMapper())
        {
        }

        public FieldMapper(IFarmMapper farmMapper)
        {
            _farmMapper = farmMapper;
            _entityMapper = new EntityMapper();
        }

        public Field Map(IField eicField, ISetupModel setupModel)
        {
            if (eicField == null)
            {
                return null;
            }

            var field = _entityMapper.Map<Field>(eicField);
            field.Comment = eicField.Comment;
            // The result depends on setupModel.UnitOfMeasureSystem, so the setup model must carry
            // it before fields are mapped.
            field.Area = NumberConverter.Convert(eicField.Area, setupModel.UnitOfMeasureSystem);
            // Fields of the same farm share one Farm instance because the farm mapper deduplicates
            // by ID.
            field.Farm = _farmMapper.Map(eicField.Farm, setupModel);

            return field;
        }

        public List<Field> Map(IList<IField> eicFields, ISetupModel setupModel)
        {
            if (eicFields == null)
            {
                return new List<Field>();
            }

            // Null entries in the input list map to null entries.
            return eicFields.Select(eicField => Map(eicField, setupModel)).ToList();
        }
    }
}
