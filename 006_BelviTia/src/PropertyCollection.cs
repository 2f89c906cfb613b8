using BelviTia;

/// <summary>
/// The additional properties of a setup object (grower, field, marker, obstacle), set by the
/// caller.
/// </summary>
internal class PropertyCollection : DataCollectionBase<ICNHV2SetupProperty>, ICNHV2SetupPropertyColl
{
    /// <summary>
    /// The first property of the type; foundObj is left as it was when there is none.
    /// </summary>
    public bool IsPropertyInColl(CNHV2PropertyType type, ref ICNHV2SetupProperty foundObj)
    {
        foreach (ICNHV2SetupProperty property in lo)
        {
            if (property.Type == type)
            {
                foundObj = property;
                return true;
            }
        }
        return false;
    }

    public void NewSetupProperty(out ICNHV2SetupProperty property)
    {
        property = new PropertyEntry();
        lo.Add(property);
    }
}
