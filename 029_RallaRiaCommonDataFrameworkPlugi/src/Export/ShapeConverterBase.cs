/*
 * Shared base for shape converters: subclasses supply the record bytes through GetBytes, and
 * GetAllBytes, the public entry point, returns them as a fresh array. The helpers turn ints into
 * little- or big-endian bytes and a shape's box into bytes.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public abstract class ShapeConverterBase : IShapeConverter
    {
        protected readonly BinaryConverter _binaryConverter;
        /// <summary>
        /// Not set here; a subclass must assign it before GetBoxBytes is called.
        /// </summary>
        protected IBoundingBoxConverter _boundingBoxConverter;

        protected abstract ShapeType ShapeType { get; }

        protected ShapeConverterBase()
        {
            _binaryConverter = new BinaryConverter();
        }

        protected abstract byte[] GetBytes(ShapeModel shapeModel);

        public byte[] GetAllBytes(ShapeModel shapeModel)
        {
            var record = new List<byte>();
            record.AddRange(GetBytes(shapeModel));
            return record.ToArray();
        }

        protected byte[] GetLittleEndianBytes(int value)
        {
            return _binaryConverter.GetBytes(value, Endian.Little);
        }

        protected byte[] GetBoxBytes(ShapeModel shape)
        {
            return _boundingBoxConverter.GetBytesForTwoDimensionalExtent(shape.Box);
        }

        protected byte[] GetBigEndianBytes(int value)
        {
            return _binaryConverter.GetBytes(value, Endian.Big);
        }
    }
}
