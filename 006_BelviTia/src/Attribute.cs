using BelviTia;

/// <summary>
/// One typed value of a sample (crop flow, rate, engine reading …). In the global namespace, as its
/// callers name it, so that it is not System.Attribute.
/// </summary>
internal class Attribute : ICNHV2Attribute
{
    protected CNHV2AttributeType AttributeType = CNHV2AttributeType.CNHV2AttributeTypeUndefined;
    protected object AttributeValue;
    protected bool Valid;

    protected void Set(CNHV2AttributeType type, object value, bool valid)
    {
        AttributeType = type;
        AttributeValue = value;
        Valid = valid;
    }

    public void a(CNHV2AttributeType type, double value, bool valid) => Set(type, value, valid);

    public void b(CNHV2AttributeType type, string value, bool valid) => Set(type, value, valid);

    public void c(CNHV2AttributeType type, int value, bool valid) => Set(type, value, valid);

    public void c(CNHV2AttributeType type, long value, bool valid) => Set(type, value, valid);

    public void lh(CNHV2AttributeType type, bool value, bool valid) => Set(type, value, valid);

    public CNHV2AttributeType Type => AttributeType;

    public object Value => AttributeValue;

    public bool IsValid => Valid;
}
