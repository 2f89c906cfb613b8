using BelviTia;

/// <summary>
/// The attributes of a sample, a section or a prescription, in the order they were added.
/// </summary>
internal class AttributeSet : DataCollectionBase<ICNHV2Attribute>, ICNHV2AttributeColl
{
    /// <summary>The first attribute of the type; foundObj is left as it was when there is none.</summary>
    public bool IsAttributeInColl(CNHV2AttributeType Type, ref ICNHV2Attribute foundObj)
    {
        foreach (ICNHV2Attribute attribute in lo)
        {
            if (attribute.Type == Type)
            {
                foundObj = attribute;
                return true;
            }
        }
        return false;
    }
}
