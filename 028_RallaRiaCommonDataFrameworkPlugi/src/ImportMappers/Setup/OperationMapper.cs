/*
 * Converts a list of setup operations into framework Operation objects, copying id, group id and
 * class directly and handing operation values and product use to two injected mappers. Map builds
 * one Operation per input element through GetOperation, passing the same setup model to each
 * sub-mapper. The parameterless constructor supplies default mapper implementations.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class OperationMapper : IOperationMapper
    {
        private readonly IOperationValueMapper _operationValueMapper;
        private readonly IProductUseMapper _productUseMapper;

        public OperationMapper() : this(new OperationValueMapper(), new ProductUseMapper())
        {
        }

        public OperationMapper(IOperationValueMapper operationValueMapper, IProductUseMapper productUseMapper)
        {
            _operationValueMapper = operationValueMapper;
            _productUseMapper = productUseMapper;
        }

        /// <summary>
        /// Returns null, not an empty list, when operations is null; otherwise the result holds one
        /// entry per input, in input order.
        /// </summary>
        public List<Operation> Map(IList<IOperation> operations, ISetupModel setupModel)
        {
            if (operations == null)
            {
                return null;
            }

            return operations.Select(o => GetOperation(o, setupModel)).ToList();
        }

        private Operation GetOperation(IOperation operation, ISetupModel setupModel)
        {
            return new Operation
            {
                Id = operation.ID,
                GroupId = operation.GroupID,
                OperationClass = GetOperationClass(operation),
                OperationValues = GetOperationValues(operation, setupModel),
                ProductUse = GetProductUse(operation, setupModel)
            };
        }

        /// <summary>
        /// Product info takes precedence when both flags are set; the operation itself is mapped
        /// when only a product ID exists, and null results when neither does.
        /// </summary>
        private ProductUse GetProductUse(IOperation operation, ISetupModel setupModel)
        {
            if (operation.HasProductInfo)
            {
                return _productUseMapper.Map(operation.ProductInfo, setupModel);
            }
                
            if (operation.HasProductID)
            {
                return _productUseMapper.Map(operation, setupModel);
            }

            return null;
        }

        private List<OperationValue> GetOperationValues(IOperation operation, ISetupModel setupModel)
        {
            // An empty list replaces a null mapper result, so OperationValues is never null.
            return _operationValueMapper.Map(operation.OperationalValues, setupModel) ?? new List<OperationValue>();
        }

        private static DefinedTypeValue GetOperationClass(IOperation operation)
        {
            return operation.OperationClass;
        }
    }
}
