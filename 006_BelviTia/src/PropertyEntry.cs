using BelviTia;
using System;

/// <summary>
/// One property: a type and a value that is a double, UInt32, Int32 or string. The setters a to d
/// set type and value together.
/// </summary>
internal class PropertyEntry : ICNHV2Property, ICNHV2SetupProperty
{
    protected CNHV2PropertyType type;
    protected object value;

    public CNHV2PropertyType Type
    {
        get { return type; }
        set { type = value; }
    }

    /// <summary>
    /// Any value other than double, UInt32, Int32 or string throws ArgumentException.
    /// </summary>
    public object Value
    {
        get { return value; }
        set
        {
            if (!(value is double || value is uint || value is int || value is string))
            {
                throw new ArgumentException("Value must be double, UInt32, Int32, or string");
            }
            this.value = value;
        }
    }

    public void a(CNHV2PropertyType type, double value)
    {
        this.type = type;
        this.value = value;
    }

    public void b(CNHV2PropertyType type, string value)
    {
        this.type = type;
        this.value = value;
    }

    public void c(CNHV2PropertyType type, int value)
    {
        this.type = type;
        this.value = value;
    }

    public void d(CNHV2PropertyType type, uint value)
    {
        this.type = type;
        this.value = value;
    }
}
