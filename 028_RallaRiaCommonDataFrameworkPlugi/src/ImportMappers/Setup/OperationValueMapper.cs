/*
 * Converts source operational values into object-model OperationValue objects, one per input and
 * in the same order. Unlike the setup entity mappers, this class looks nothing up in the setup
 * model and adds nothing to it; the setup model only supplies the unit-of-measure system for the
 * numeric value.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class OperationValueMapper : IOperationValueMapper
    {
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        public OperationValueMapper() : this(new UserDefinedTypeInstanceMapper())
        {
        }

        public OperationValueMapper(IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
        }

        /// <summary>
        /// A null list returns an empty list rather than null, so callers can enumerate the result
        /// directly.
        /// </summary>
        public List<OperationValue> Map(IList<IOperationalValue> operationalValues, ISetupModel setupModel)
        {
            if (operationalValues == null)
            {
                return new List<OperationValue>();
            }

            return operationalValues.Select(operationalValue => GetOperationValue(operationalValue, setupModel)).ToList();
        }

        private OperationValue GetOperationValue(IOperationalValue operationalValue, ISetupModel setupModel)
        {
            // The defined value is copied as is, and a user-defined instance is mapped only when
            // present, otherwise it is left null.
            return new OperationValue
            {
                DefinedValue = operationalValue.DefinedTypeValue,
                VariableNumber = NumberConverter.Convert(operationalValue.VariableValue, setupModel.UnitOfMeasureSystem),
                UserDefinedTypeInstance = operationalValue.UserDefinedTypeInstance == null
                    ? null
                    : _userDefinedTypeInstanceMapper.Map(operationalValue.UserDefinedTypeInstance)
            };
        }
    }
}
