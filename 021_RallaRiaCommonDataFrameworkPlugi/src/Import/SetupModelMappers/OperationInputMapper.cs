/*
 * Converts a list of card-model operation inputs into object-model operation inputs. Each input's
 * prescription and product are handed to injected mappers. The public list method drops null
 * entries and turns a null list into an empty one, then sends each remaining item through the
 * private overload.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperationInputMapper : IOperationInputMapper
    {
        private readonly IOperationPrescriptionMapper _operationPrescriptionMapper;
        private readonly IOperationProductMapper _operationProductMapper;

        public OperationInputMapper() : this(new OperationPrescriptionMapper(), new OperationProductMapper())
        {
        }

        public OperationInputMapper(IOperationPrescriptionMapper operationPrescriptionMapper, IOperationProductMapper operationProductMapper)
        {
            _operationPrescriptionMapper = operationPrescriptionMapper;
            _operationProductMapper = operationProductMapper;
        }

        public List<OperationInput> Map(List<CardModel.SetupModel.OperationInput> gen4OperationInputs)
        {
            // For example, [a, null, b] yields two results, and a null list yields an empty list
            // rather than null.
            return gen4OperationInputs?.Where(x => x != null).Select(Map).ToList() ?? new List<OperationInput>();
        }

        /// <summary>
        /// Assumes a non-null input because the public overload filters out nulls; null handling
        /// for the nested prescription and product is left to the delegated mappers.
        /// </summary>
        private OperationInput Map(CardModel.SetupModel.OperationInput gen4OperationInput)
        {
            return new OperationInput
            {
                OperationPrescription = _operationPrescriptionMapper.Map(gen4OperationInput.OperationPrescription),
                OperationProduct = _operationProductMapper.Map(gen4OperationInput.OperationProduct)
            };
        }
    }
}
