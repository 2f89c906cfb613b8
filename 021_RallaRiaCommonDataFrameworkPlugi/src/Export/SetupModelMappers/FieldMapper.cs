using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Class to map a the COM field to Gen4 Field
    /// </summary>
    public class FieldMapper : IFieldMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldMapper" /> class.
        /// </summary>
        public FieldMapper()
            : this(new UniqueEntityMapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldMapper" /> class.
        /// </summary>
        /// <param name="uniqueEntityMapper">The unique entity mapper.</param>
        public FieldMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// Method to replace COM field list with Gen4 field list.
        /// </summary>
        /// <param name="comFields">The COM fields.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>List of setup model fields.</returns>
        public List<Field> Map(List<ObjectModel.Setup.Field> comFields, ISetupModel gen4SetupModel)
        {
            // Null entries and fields named "---" are placeholders and are dropped before mapping;
            // a null source list yields an empty list rather than null. Nulls returned by the
            // inner Map are filtered out as well.
            return comFields?.Where(x => x !=null && x.Name != "---").Select(y => Map(y, gen4SetupModel)).Where(x => x != null).ToList() ?? new List<Field>();
        }

        /// <summary>
        /// Method to replace COM field with Gen4 field.
        /// </summary>
        /// <param name="comField">The COM field.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>Gen4 field.</returns>
        private Field Map(ObjectModel.Setup.Field comField, ISetupModel gen4SetupModel)
        {
            // A field already present in the target setup model is reused as is, matched by Id, so
            // existing entries are never rebuilt or renamed here.
            return gen4SetupModel.FindField(comField.Id) ?? GetGen4Field(comField);
        }

        /// <summary>
        /// Method to create Gen4 field.
        /// </summary>
        /// <param name="comField">The COM field.</param>
        /// <returns>New Gen4 field.</returns>
        private Field GetGen4Field(ObjectModel.Setup.Field comField)
        {
            // Only a newly created field gets its name and owner set; the Farm reference wins over
            // the Client reference when both are present.
            Field gen4Field = _uniqueEntityMapper.Map<Field>(comField);
            gen4Field.Name = comField.Name;
            if (comField.Farm != null)
            {
                // A farm named "---" is a placeholder, so Item becomes null while ItemElementName
                // still says Farm.
                gen4Field.Item = GetStringGuid(comField.Farm);
                gen4Field.ItemElementName = ItemChoiceType.Farm;
            }
            else if (comField.Client != null)
            {
                gen4Field.Item = GetStringGuid(comField.Client);
                gen4Field.ItemElementName = ItemChoiceType.Client;
            }
            return gen4Field;
        }

        /// <summary>
        /// Method to get string Guid from unique entity.
        /// </summary>
        /// <param name="uniqueEntity">The COM unique entity.</param>
        /// <returns>Setup model field string guid.</returns>
        private string GetStringGuid(ObjectModel.Setup.UniqueEntity uniqueEntity)
        {
            // Placeholder owners named "---" give a null guid instead of their own StringGuid.
            return uniqueEntity.Name != "---" ? uniqueEntity.StringGuid : null;
        }
    }
}
