/*
 * Turns a list of source function definitions into new target definitions created by the factory,
 * one per source entry and in the same order; a null list gives an empty list rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FunctionDefinitionMapper : IFunctionDefinitionMapper
    {
        private readonly IRcdModelFactory _factory;

        public FunctionDefinitionMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }
        
        public IList<IFunctionDefinition> Map(IList<FunctionDefinition> functionDefinitions)
        {
            if (functionDefinitions == null)
            {
                return new List<IFunctionDefinition>();
            }

            // Each source entry gets its own freshly created target object; the count and order of
            // the input are kept.
            return functionDefinitions.Select(CreateFunctionDefinition).ToList();
        }

        /// <summary>
        /// Each of the five properties is copied only when the source value is non-null. A missing
        /// value therefore leaves whatever the factory set on the new object instead of overwriting
        /// it with null.
        /// </summary>
        private IFunctionDefinition CreateFunctionDefinition(FunctionDefinition cdfFunctionDefinition)
        {
            var rcdFunctionDefinition = _factory.CreateFunctionDefinition();
            if (cdfFunctionDefinition.FunctionAction != null)
            {
                rcdFunctionDefinition.FunctionAction = cdfFunctionDefinition.FunctionAction;
            }

            if (cdfFunctionDefinition.FunctionActivationDistance != null)
            {
                rcdFunctionDefinition.FunctionActivationDistance = cdfFunctionDefinition.FunctionActivationDistance;
            }
            if (cdfFunctionDefinition.FunctionActivationTime != null)
            {
                rcdFunctionDefinition.FunctionActivationTime = cdfFunctionDefinition.FunctionActivationTime;

            }
            if (cdfFunctionDefinition.FunctionType != null)
            {
                rcdFunctionDefinition.FunctionType = cdfFunctionDefinition.FunctionType;
            }
            if (cdfFunctionDefinition.FunctionValue != null)
            {
                rcdFunctionDefinition.FunctionValue = cdfFunctionDefinition.FunctionValue;

            }
            return rcdFunctionDefinition;
        }
    }
}
