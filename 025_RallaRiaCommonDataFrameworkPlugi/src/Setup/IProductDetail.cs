using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// ProductDetail complements Product by providing additional information
    /// about the product, such as a value indicating the type, density,
    /// specific gravity, etc.
    /// </summary>
    public interface IProductDetail
        : INamedStateEntity<Guid>
    {
        /// <summary>
        /// The type of the detail associated with the product.
        /// </summary>
        ProductDetailType Type { get; set; }
        /// <summary>
        /// True, if this instance's value, a VariableNumber, is not null.
        /// </summary>
        bool IsVariableValue { get; }
        /// <summary>
        /// This detail's VariableNumber, or null if the detail's value is a ProductType or bool
        /// </summary>
        VariableNumber VariableValue { get; set; }
        /// <summary>
        /// True, if this instance's value, a bool, is not null.
        /// </summary>
        bool IsBooleanValue { get; }
        /// <summary>
        /// This detail's bool, or null if the detail's value is a ProductType or VariableNumber
        /// </summary>
        bool BooleanValue { get; set; }
    }
}
