using BelviTia;
using System;
using System.Collections;
using System.Linq;

/// <summary>
/// Dataset collection
/// </summary>
internal class DatasetCollection : DataCollectionBase<BelviTia.ICNHV2Dataset>, BelviTia.ICNHV2DatasetColl, System.Collections.IEnumerable
{
    /// <summary>
    /// constructor
    /// </summary>
    public DatasetCollection()
    {
    }


    /// <summary>
    /// determines if the dataset is in the collection
    /// </summary>
    /// <param name="type">datatset type</param>
    /// <param name="ds">if true, this is a pointer to the dataset</param>
    /// <returns>returns true if the dataset if the collection</returns>
    public bool IsDatasetInColl(BelviTia.CNHV2DatasetType type, ref BelviTia.ICNHV2Dataset ds)
    {
        // Stops at the first dataset whose type matches, so with duplicate types the earliest one
        // wins and ds is left untouched when nothing matches.
        bool bReturn = false;
        BelviTia.CNHV2DatasetType ta = BelviTia.CNHV2DatasetType.CNHV2DatasetTypeUndefined;
        for (int i = 0; i < this.lo.Count(); i++)
        {
            // The break is checked at the top of the next pass, so the loop ends one iteration
            // after the match is stored.
            if (bReturn == true)
            {
                break;
            }
            else
            {
                ta = this.lo[i].Type;
                if (type == ta)
                {
                    ds = this.lo[i];
                    bReturn = true;
                }
            }
        }
        return bReturn;
    }
}
