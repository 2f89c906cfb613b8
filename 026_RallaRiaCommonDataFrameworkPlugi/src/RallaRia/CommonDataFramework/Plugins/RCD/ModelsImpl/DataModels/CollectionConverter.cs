/*
 * Lets type-descriptor consumers such as a property grid expand any ICollection<T> into one
 * read-only child row per element. GetProperties wraps each element in a nested
 * CollectionPropertyDescriptor. Its name is the element type name plus a bracketed index, padded
 * with leading tabs, and its value is the element captured when the descriptor was built.
 * ConvertTo blanks the collapsed row's text for such collections and leaves every other value to
 * ExpandableObjectConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    public class CollectionConverter<T> : ExpandableObjectConverter
    {
        public override PropertyDescriptorCollection
            GetProperties(ITypeDescriptorContext context, object value,
            Attribute[] attributes)
        {
            PropertyDescriptor[] pdc = null;
            // Values that are not an ICollection<T> leave pdc null, which the
            // PropertyDescriptorCollection constructor turns into an empty collection, so nothing
            // expands.
            if (value is ICollection<T>)
            {
                int index = 0;
                ICollection<T> collection = value as ICollection<T>;
                pdc = new PropertyDescriptor[collection.Count];
                string collTypeName = typeof(T).Name;
                // The array slot's index++ is evaluated before the constructor arguments, so slot
                // 0 gets a descriptor named with index 1; names run from 1 to Count while slots
                // run from 0.
                foreach (T elem in collection)
                    pdc[index++] = new CollectionPropertyDescriptor(elem, collTypeName, index, collection.Count);
            }
            return new PropertyDescriptorCollection(pdc);
        }

        public override
            object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destType)
        {
            if ((destType == typeof(string))
                && (value is ICollection<T>))
            {
                // An empty string keeps the collapsed collection row blank.
                return "";
            }
            return base.ConvertTo
                (context, culture, value, destType);
        }

        #region Nested type: CollectionPropertyDescriptor

        private class CollectionPropertyDescriptor : PropertyDescriptor
        {
            private const char IndentChar = '\t';
            private readonly T _elem;

            public CollectionPropertyDescriptor(T elem, string name, int index, int total)
                : base(GetName(name, index, total), null)
            {
                _elem = elem;
            }

            public override AttributeCollection Attributes
            {
                get { return new AttributeCollection(null); }
            }

            public override Type ComponentType
            {
                // Reports the element's runtime type, falling back to T when the element is null;
                // PropertyType does the same.
                get { return _elem == null ? typeof(T) : _elem.GetType(); }
            }

            public override string DisplayName
            {
                get
                {
                    return Name;
                }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override Type PropertyType
            {
                get { return _elem == null ? typeof(T) : _elem.GetType(); }
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override object GetValue(object component)
            {
                // Ignores the component and returns the element captured at construction, so the
                // row shows the collection as it was when GetProperties ran.
                return _elem;
            }

            public override void ResetValue(object component)
            {
                //have to implement, but won't be used
            }

            public override bool ShouldSerializeValue(object component)
            {
                return true;
            }

            public override void SetValue(object component, object value)
            {
                //have to implement, but won't be used
            }

            private static string GetName(string name, int index, int total)
            {
                // Leading tabs drop by one for each further ten in the index, so under an ordinal
                // name sort smaller numbers come first. With total 25, index 9 gets 25/10+1-0 = 3
                // tabs and index 10 gets 2. The third character is then a tab for [9] but the type
                // name's first letter for [10].
                int indents = total/10 + 1 - index/10;
                return
                    string.Format("{0}{1}[{2}]",
                                  new string(IndentChar, indents),
                                  name, index);
            }
        }

        #endregion
    }
}
