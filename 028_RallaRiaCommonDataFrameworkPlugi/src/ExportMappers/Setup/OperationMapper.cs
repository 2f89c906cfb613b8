/*
 * Converts a list of object-model setup operations into RCD operations, delegating operational
 * values and product info to injected sub-mappers. Map handles the null list, CreateOperation
 * builds each operation through the factory, and GetOperationalValues normalises the value
 * mapper's output. Each operation ends up with either a ProductInfo or a bare ProductID, never
 * both.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    using System.Collections.Generic;
    using System.Linq;
    using RCD.Models.RCD.Enums;
    using RCD.Models.RCD.Setup;
    using RCD.ModelsImpl.DataModels.RCD.Displays.Common;
    using RCD.ModelsImpl.Factories;

    public class OperationMapper : IOperationMapper
    {
        private readonly IOperationalValueMapper _operationalValueMapper;
        private readonly IRcdModelFactory _factory;
        private readonly IProductInfoMapper _productInfoMapper;

        /// <summary>
        /// Convenience constructor that builds its own value and product-info mappers around the
        /// same factory, so all three create models from one source.
        /// </summary>
        public OperationMapper(IRcdModelFactory factory)
            : this(factory, new OperationalValueMapper(factory), new ProductInfoMapper(factory))
        {
        }

        public OperationMapper(
            IRcdModelFactory factory,
            IOperationalValueMapper operationalValueMapper,
            IProductInfoMapper productInfoMapper)
        {
            _operationalValueMapper = operationalValueMapper;
            _factory = factory;
            _productInfoMapper = productInfoMapper;
        }

        public IList<IOperation> Map(IList<ObjectModel.Setup.Operation> operations, ISetup setup)
        {
            // A null input list yields an empty list rather than null, so callers can always
            // enumerate the result.
            if (operations == null)
            {
                return new List<IOperation>();
            }

            return operations
                .Select(o => CreateOperation(o, setup))
                .ToList();
        }

        private IOperation CreateOperation(ObjectModel.Setup.Operation operation, ISetup setup)
        {
            // The operation type comes from the domain id of the operation class's enumeration
            // member, converted by OperationTypeConverter.
            var type = OperationTypeConverter.GetOpType(operation.OperationClass.EnumerationMember.DomainId);
            var op = _factory.CreateOperation(operation.Id, operation.GroupId, type);
            op.OperationalValues = GetOperationalValues(operation.OperationValues, setup);

            var productInfo = _productInfoMapper.Map(operation.ProductUse);
            if (productInfo != null)
            {
                op.ProductInfo = productInfo;
            }

            // ProductID is only a fallback: ProductInfoMapper returns null when ProductUse or its
            // ProductInfo is null, so with a Product present but no ProductInfo, only the product
            // id is recorded.
            if (operation.ProductUse?.Product != null && productInfo == null)
            {
                op.ProductID = operation.ProductUse.Product.Id;
            }

            return op;
        }

        private IList<IOperationalValue> GetOperationalValues(IList<ObjectModel.Setup.OperationValue> operationValues, ISetup setup)
        {
            var values = _operationalValueMapper.Map(operationValues, setup);
            // Guarantees OperationalValues is never null, even if the value mapper returns null.
            if (values == null)
            {
                return new List<IOperationalValue>();
            }

            return values.ToList();
        }
    }
}
