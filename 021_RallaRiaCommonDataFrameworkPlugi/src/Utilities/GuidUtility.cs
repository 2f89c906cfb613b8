/*
 * Normalizes a GUID string to the lowercase hyphenated form without braces. Null comes back as
 * null, and text that does not parse comes back unchanged.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    public static class GuidUtility
    {
        #region Public Methods

        public static string RemoveBraces(string value)
        {
            if (value == null)
            {
                return null;
            }

            Guid guid;
            if (!Guid.TryParse(value, out guid))
            {
                return value;
            }

            return guid.ToString();
        }

        #endregion
    }
}
