using BelviTia;

/// <summary>
/// The read-only properties of a dataset or sample, filled by the library.
/// </summary>
internal class PropertyBag : DataCollectionBase<ICNHV2Property>, ICNHV2PropertyColl
{
    public void c(ICNHV2Property property)
    {
        lo.Add(property);
    }

    /// <summary>
    /// The first property of the type; foundObj is left as it was when there is none.
    /// </summary>
    public bool IsPropertyInColl(CNHV2PropertyType Type, ref ICNHV2Property foundObj)
    {
        foreach (ICNHV2Property property in lo)
        {
            if (property.Type == Type)
            {
                foundObj = property;
                return true;
            }
        }
        return false;
    }
}
