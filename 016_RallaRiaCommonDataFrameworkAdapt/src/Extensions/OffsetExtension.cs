/*
 * Finds the offset whose representation code equals the code of the given representation.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class OffsetExtension
    {
        public static NumericRepresentationValue GetOffset(this List<NumericRepresentationValue> offsets, global::AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
        {
            // A null list gives null. SingleOrDefault throws if two offsets share the code.
            return offsets?.SingleOrDefault(x => x.Representation.Code == representation.Code);
        }
    }
}
