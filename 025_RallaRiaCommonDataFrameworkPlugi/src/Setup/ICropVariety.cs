/*
 * A branded crop variety with treated and GMO flags, a default seed lot and product details.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface ICropVariety : IBrandedEntity
    {
        bool Treated { get; set; }

        bool GMO { get; set; }

        IDefaultSeedLot DefaultSeedLot { get; set; }

        IList<IProductDetail> ProductDetails { get; set; }
    }
}
