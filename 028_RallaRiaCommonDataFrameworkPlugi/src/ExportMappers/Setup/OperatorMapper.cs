/*
 * Converts framework Operator objects into RCD IOperator models, using the setup as shared state.
 * For each operator, the setup's lookup by id is tried first. Only when that returns null is a new
 * model created from the factory and appended to setup.Operators. The list overload maps each
 * element through the single-item overload. Any failure while creating is rethrown as an
 * EntityMappingException tagged with the operator's id and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class OperatorMapper : IOperatorMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Falls back to a new EntityMapper when none is injected.
        /// </summary>
        public OperatorMapper(IRcdModelFactory factory) : this(factory, new EntityMapper())
        {
        }

        public OperatorMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        public IList<IOperator> Map(IList<Operator> operators, ISetup setup)
        {
            // A null list maps to null, not to an empty list.
            if (operators == null)
            {
                return null;
            }

            return operators.Select(o => Map(o, setup)).ToList();
        }

        public IOperator Map(Operator operatorType, ISetup setup)
        {
            if (null == operatorType)
            {
                return null;
            }

            return setup.FindOperator(operatorType.Id) ??
                       CreateAndAddOperator(operatorType, setup);
        }

        private IOperator CreateAndAddOperator(Operator operatorType, ISetup setup)
        {
            try
            {
                // The list is created here because CreateOperator reads names from it and would
                // fail on null.
                if (null == setup.Operators)
                {
                    setup.Operators = new List<IOperator>();
                }

                var rcdOperator = CreateOperator(operatorType, setup);
                setup.Operators.Add(rcdOperator);
                return rcdOperator;
            }
            catch (Exception e)
            {
                throw new EntityMappingException(operatorType.Id.ToString(), operatorType.Name, EntityType.Operator, e.Message, e);
            }
        }

        private IOperator CreateOperator(Operator operatorType, ISetup setup)
        {
            var rcdOperator = _factory.CreateOperator(operatorType.Id, NameSanitizer.Clean(operatorType.Name));

            // Names are read before the new operator is added, so its own name is not yet among
            // them.
            var names = setup.Operators.Select(o => o.Name).ToList();
            _entityMapper.Map(operatorType, rcdOperator, names);

            // A null or empty license leaves LicenseNumber as the factory set it.
            if (!string.IsNullOrEmpty(operatorType.License))
            {
                rcdOperator.LicenseNumber = operatorType.License;
            }

            return rcdOperator;
        }
    }
}
