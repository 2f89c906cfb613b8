/*
 * Produces a null shape record, which holds only the NullShape type code and no geometry.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public class NullShapeConverter : ShapeConverterBase
    {
        protected override ShapeType ShapeType
        {
            get { return ShapeType.NullShape; }
        }

        /// <summary>
        /// The shape model is never inspected, so even a null model yields just the type code
        /// bytes.
        /// </summary>
        protected override byte[] GetBytes(ShapeModel shapeModel)
        {
            var bytes = new List<byte>();
            bytes.AddRange(GetHeader(shapeModel));
            bytes.AddRange(GetContent(null));
            return bytes.ToArray();
        }

        protected byte[] GetHeader(ShapeModel shape)
        {
            return GetLittleEndianBytes((int)ShapeType.NullShape);
        }

        protected byte[] GetContent(PartModel part)
        {
            return new byte[0];
        }
    }
}
