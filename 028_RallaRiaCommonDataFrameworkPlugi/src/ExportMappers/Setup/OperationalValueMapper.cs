/*
 * Converts a list of framework OperationValue objects into RCD operational values through the
 * model factory, one result per input. Each element is built from the first non-null of its
 * variable number, defined value or user-defined type instance, checked in that order.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class OperationalValueMapper : IOperationalValueMapper
    {
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        private readonly IRcdModelFactory _factory;

        /// <summary>
        /// Builds a UserDefinedTypeInstanceMapper over the same factory.
        /// </summary>
        public OperationalValueMapper(IRcdModelFactory factory) : this(factory, new UserDefinedTypeInstanceMapper(factory) ) {}

        public OperationalValueMapper(IRcdModelFactory factory, IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;

            _factory = factory;
        }

        public IList<IOperationalValue> Map(IList<OperationValue> operationValues, ISetup setup)
        {
            // A null list yields an empty list instead of null; the setup argument is not read.
            if (operationValues == null) return new List<IOperationalValue>();

            // Output keeps the input's order and count, so an element with none of the three
            // values set appears as a null entry.
            return operationValues.Select(CreateOperationalValue).ToList();
        }

        private IOperationalValue CreateOperationalValue(OperationValue operationValue)
        {
            // If several values are set, the variable number wins, then the defined value.
            if (operationValue.VariableNumber != null)
            {
                return _factory.CreateOperationalValue(operationValue.VariableNumber);
            }

            if (operationValue.DefinedValue != null)
            {
                return _factory.CreateOperationalValue(operationValue.DefinedValue);
            }
            if (operationValue.UserDefinedTypeInstance != null)
            {
                // The instance is converted to the RCD model first, and the factory wraps the
                // converted result.
                var userDefinedTypeInstance = _userDefinedTypeInstanceMapper.Map(operationValue.UserDefinedTypeInstance);
                return _factory.CreateOperationalValue(userDefinedTypeInstance);
            }

            //Not supported
            return null;
        }
    }
}
