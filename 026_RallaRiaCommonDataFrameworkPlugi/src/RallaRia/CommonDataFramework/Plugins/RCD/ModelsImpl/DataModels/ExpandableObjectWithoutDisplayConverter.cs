/*
 * Expandable type converter whose ConvertTo returns an empty string for every value and
 * destination type, so no summary text appears.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    public class ExpandableObjectWithoutDisplayConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            return "";
        }
    }
}
