using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Holds additional Product information including the ProductID and one or more ApplicableRows (North American Operations)
    /// </summary>
    public interface IProductInfo
    {
        /// <summary>
        /// The ID of the Product instance associated with this RxValue
        /// </summary>
        Guid ProductID { get; set; }
        /// <summary>
        /// List of Rows that this rate applies to.  If empty, rate applies to all rows.
        /// </summary>
        IList<IOperationRowRange> RowRange { get; set; }
        /// <summary>
        /// Optional map color for the product
        /// </summary>
        RcdColor MapColor { get; set; }
    }
}
