using BelviTia;
using System;
using System.Collections;

/// <summary>
/// Collection of CNHV2DatasetSamples
/// </summary>
internal class DatasetSampleCollection : DataCollectionBase<BelviTia.ICNHV2DatasetSample>, BelviTia.ICNHV2DatasetSampleColl, System.Collections.IEnumerable
{
    /// <summary>
    /// Constructor
    /// </summary>
    public DatasetSampleCollection()
        : base()
    {
    }


    /// <summary>
    /// determines if a sample is in the DatasetSampleCollection
    /// </summary>
    /// <param name="id">the sample ID</param>
    /// <param name="ds">if true, this is a pointer to the sample for use</param>
    /// <returns>returns true if this dataset sample is in the collection.</returns>
    public bool IsDatasetSampleInColl(uint id, ref BelviTia.ICNHV2DatasetSample ds)
    {
        bool bReturn = false;
        uint ta = 0;
        // ds must be non-null on entry even though it is only an output, otherwise
        // ArgumentException is thrown.
        if (ds == null)
        {
            throw new System.ArgumentException();
        }
        // The loop never breaks, so with duplicate IDs the last matching sample wins.
        for (int i = 0; i < this.lo.Count; i++)
        {
            ta = this.lo[i].ID;
            if (id == ta)
            {
                ds = this.lo[i];
                bReturn = true;
            }
        }
        return bReturn;
    }

    public bool IsDatasetSampleInCollVBSafe(int id, out BelviTia.ICNHV2DatasetSample ds)
    {
        // A placeholder sample satisfies the non-null check; it is returned unchanged when no ID
        // matches.
        ds = new DatasetSample();
        return this.IsDatasetSampleInColl((UInt32)id, ref ds);
    }
}
