using System;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// A named attribute value of a feature (a column of the attribute table).
    /// </summary>
    public class Attribute
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public Attribute() { }

        public Attribute(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// An attribute with no value yet: it holds the empty value of its type ("" for text, 0 for numbers),
        /// so that the column keeps its type.
        /// </summary>
        public Attribute(string name, Type type)
        {
            Name = name;
            Value = type == typeof(string) ? "" : type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
