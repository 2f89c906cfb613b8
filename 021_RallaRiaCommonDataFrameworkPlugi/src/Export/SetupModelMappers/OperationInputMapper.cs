/*
 * Converts a list of setup operation inputs into their card-model form, handing each input's
 * prescription and product to separate injected mappers. Null entries are filtered out before the
 * per-item mapping runs, and a null list yields an empty list instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class OperationInputMapper : IOperationInputMapper
    {
        private readonly IOperationPrescriptionMapper _operationPrescriptionMapper;
        private readonly IOperationProductMapper _operationProductMapper;

        /// <summary>
        /// Default wiring builds concrete prescription and product mappers, while the second
        /// constructor lets callers substitute their own implementations.
        /// </summary>
        public OperationInputMapper() : this(new OperationPrescriptionMapper(), new OperationProductMapper())
        {
        }

        public OperationInputMapper(IOperationPrescriptionMapper operationPrescriptionMapper, IOperationProductMapper operationProductMapper)
        {
            _operationPrescriptionMapper = operationPrescriptionMapper;
            _operationProductMapper = operationProductMapper;
        }

        public List<CardModel.SetupModel.OperationInput> Map(List<ObjectModel.Setup.OperationInput> comOperationInputs)
        {
            // Nulls are removed before Select, so the private Map never receives null; for
            // example, [a, null, b] maps to two results, in the same order.
            return comOperationInputs?
                .Where(x => x != null)
                .Select(Map)
                .ToList() ?? new List<CardModel.SetupModel.OperationInput>();
        }

        /// <summary>
        /// Has no null guard of its own and relies on the public overload's filter.
        /// </summary>
        private CardModel.SetupModel.OperationInput Map(ObjectModel.Setup.OperationInput comOperationInput)
        {
            return new CardModel.SetupModel.OperationInput
            {
                OperationPrescription = _operationPrescriptionMapper.Map(comOperationInput.OperationPrescription),
                OperationProduct = _operationProductMapper.Map(comOperationInput.OperationProduct)
            };
        }
    }
}
