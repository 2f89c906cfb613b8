/*
 * Maps source operators to object-model Operator entries. An operator already in the setup model
 * for the same ID is reused; otherwise a new entry is built and appended to the setup model's
 * Operators list. The two aliases separate the source operator interface from the object-model
 * class of the same name.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ModelsOperator = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IOperator;
using Operator = RallaRia.CommonDataFramework.ObjectModel.Setup.Operator;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class OperatorMapper : IOperatorMapper
    {
        private readonly EntityMapper _entityMapper;

        public OperatorMapper()
        {
            _entityMapper = new EntityMapper();
        }

        public Operator Map(ModelsOperator operatorType, ISetupModel setupModel)
        {
            if (operatorType == null)
            {
                return null;
            }

            // Looking up first keeps a repeated ID from adding a second operator.
            return setupModel.FindOperator(operatorType.ID) ?? CreateAndAddOperator(operatorType, setupModel);
        }

        /// <summary>
        /// A null list gives null, and null elements map to null entries.
        /// </summary>
        public List<Operator> Map(IList<ModelsOperator> operatorTypes, ISetupModel setupModel)
        {
            if (operatorTypes == null)
            {
                return null;
            }

            return operatorTypes.Select(o => Map(o, setupModel)).ToList();
        }

        private Operator CreateAndAddOperator(ModelsOperator operatorType, ISetupModel setupModel)
        {
            Operator o = CreateOperator(operatorType);

            // The list is created on first use when the setup model has no operator list yet.
            if (setupModel.Operators == null)
            {
                setupModel.Operators = new List<Operator>();
            }

            setupModel.Operators.Add(o);
            return o;
        }

        private Operator CreateOperator(ModelsOperator operatorType)
        {
            var eicOperator = _entityMapper.Map<Operator>(operatorType);
            // The source licence number becomes the operator's License, the only field set beyond
            // the entity mapper's result.
            eicOperator.License = operatorType.LicenseNumber;

            return eicOperator;
        }
    }
}
