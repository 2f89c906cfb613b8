/*
 * Converts source fields into the setup's field objects. When the setup already holds a field with
 * the same id, that field is reused; otherwise a new one is built, registered in the setup and
 * returned. The list overload sends each element through the single-field overload. Creation maps
 * the owning farm first, gathers the names of the fields already in that farm, and hands them to
 * the entity mapper together with the new field. New fields are appended to setup.Fields, so the
 * setup is shared state that changes across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FieldMapper : IFieldMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IFarmMapper _farmMapper;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Builds default farm and entity mappers from the same factory; the second constructor
        /// lets callers supply their own.
        /// </summary>
        public FieldMapper(IRcdModelFactory factory) : this(factory, new FarmMapper(factory), new EntityMapper())
        {
        }

        public FieldMapper(IRcdModelFactory factory, IFarmMapper farmMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _farmMapper = farmMapper;
            _entityMapper = entityMapper;
        }

        public IList<IField> Map(List<Field> fields, ISetup setup)
        {
            if (fields == null)
            {
                return new List<IField>();
            }

            // A null element gives a null entry, because the single overload returns null for it.
            return fields.Select(f => Map(f, setup)).ToList();
        }

        public IField Map(Field field, ISetup setup)
        {
            if (field == null)
            {
                return null;
            }

            return setup.FindField(field.Id) ?? CreateAndAddField(field, setup);
        }

        private IField CreateAndAddField(Field field, ISetup setup)
        {
            try
            {
                if (setup.Fields == null)
                {
                    setup.Fields = new List<IField>();
                }

                var eicFarm = _farmMapper.Map(field.Farm, setup);

                // The names are gathered before the new field is added, so the list holds only the
                // other fields of the same farm.
                var existingFieldNamesInFarm = setup.Fields.Where(f => f.Farm.ID == eicFarm.ID)
                    .Select(f => f.Name)
                    .ToList();

                var newField = _factory.CreateField(field.Id, NameSanitizer.Clean(field.Name), eicFarm, field.Area);

                _entityMapper.Map(field, newField, existingFieldNamesInFarm);
                newField.Comment = field.Comment;

                setup.Fields.Add(newField);
                return newField;
            }
            catch (Exception exception)
            {
                // Any failure during creation is rethrown as an EntityMappingException carrying
                // the field's id and name, with the original kept as the inner exception.
                throw new EntityMappingException(field.Id.ToString(), field.Name, EntityType.Field, exception.Message, exception);
            }
        }
    }
}
