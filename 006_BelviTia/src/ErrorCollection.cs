using BelviTia;
using System.Collections;

/// <summary>
/// A collection of errors
/// </summary>
internal class ErrorCollection : DataCollectionBase<BelviTia.ICNHV2Error>, BelviTia.ICNHV2ErrorColl, System.Collections.IEnumerable
{

    /// <summary>
    /// Constructor
    /// </summary>
    public ErrorCollection()
    {
    }
}
