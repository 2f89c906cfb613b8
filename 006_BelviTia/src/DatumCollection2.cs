using BelviTia;
using System;

/// <summary>
/// Datum collection
/// </summary>
internal class DatumCollection2 : DataCollectionBase<Datum>
{
    public DatumCollection2()
    {
    }


    /// <summary>
    /// Determines if the datum is in the collection
    /// </summary>
    /// <param name="name">the id of the datum</param>
    /// <param name="datum">if true, the datum associated with this id</param>
    /// <returns>returns true if the name was found</returns>
    public bool TryGetByName(ref string name, ref BelviTia.ICNHV2Datum datum)
    {
        bool bReturn = false;
        // Returns the first datum whose name matches; datum is left unchanged when none does.
        for (int i = 0; ((i < this.lo.Count) && (!bReturn)); i++)
        {
            string ta = this.lo[i].DatumName;
            if (name == ta)
            {
                datum = this.lo[i];
                bReturn = true;
            }
        }
        return bReturn;
    }

    /// <summary>
    /// Determines if the datum is in the collection
    /// </summary>
    /// <param name="value">the datum</param>
    /// <param name="datum">if true, the datum associated with this id</param>
    /// <returns>returns true if the value was found</returns>
    public bool TryGetByValue(ref double value, ref BelviTia.ICNHV2Datum datum)
    {
        bool bReturn = false;
        for (int i = 0; ((i < this.lo.Count) && (!bReturn)); i++)
        {
            double ta = this.lo[i].DatumValue;
            // Exact floating-point equality is used, so only the very same stored value matches.
            if (value == ta)
            {
                datum = this.lo[i];
                bReturn = true;
            }
        }
        return bReturn;
    }

}
