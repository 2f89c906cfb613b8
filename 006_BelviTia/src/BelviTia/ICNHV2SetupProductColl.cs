/*
 * Models the card's product collection: a count, two index members, lookup by SUID or by name,
 * creating empty products with or without a given SUID, and copying in a plain product.
 */
using System;
using System.Collections.Generic;

namespace BelviTia
{
    public interface ICNHV2SetupProductColl : System.Collections.IEnumerable
    {
        [System.ComponentModel.Description("Returns the number of Items in the collection")]
        int Count { get; }

        /// <summary>
        /// The attributes give this indexer as 0-based and get_Entry as 1-based.
        /// </summary>
        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2SetupProduct this[int Index] { get; }

        [System.ComponentModel.Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2SetupProduct get_Entry(int Index);

        [System.ComponentModel.Description("Finds the Product object")]
        bool IsProductInColl(ref string SUID, ref BelviTia.ICNHV2SetupProduct foundObj);

        /// <summary>
        /// Name lookup. The string is passed by value, so this overload is chosen over the ref SUID
        /// overload above whenever no ref is written.
        /// </summary>
        bool IsProductInColl(string Name, ref ICNHV2SetupProduct foundObj);

        [System.ComponentModel.Description("Create a new empty setup product in the collection")]
        void NewSetupProduct(out BelviTia.ICNHV2SetupProduct product);

        [System.ComponentModel.Description("Create a new empty setup product in the collection using a specific SUID")]
        void NewSetupProduct(out BelviTia.ICNHV2SetupProduct product, string suid);

        [System.ComponentModel.Description("Add a copy of the given product to the collection")]
        void AddProduct(BelviTia.ICNHV2Product product, out BelviTia.ICNHV2SetupProduct result);
    }
}
