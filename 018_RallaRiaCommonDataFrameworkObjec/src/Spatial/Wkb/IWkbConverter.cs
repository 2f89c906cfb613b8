using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Interface for reading/writing assignment to/from a 
    /// WKB bytestream.
    /// </summary>
    public interface IWkbConverter
    {
        /// <summary>
        /// Reads assignment from the WKB byte array.
        /// </summary>
        /// <param name="wkb">The WKB.</param>
        /// <returns>Assignment.</returns>
        Shape FromWkb(byte[] wkb);

        /// <summary>
        /// Reads the specified geometry instances from the WKB byte array.
        /// </summary>
        /// <param name="wkb">The WKB.</param>
        /// <returns>Assignment.</returns>
        IEnumerable<Geometry> FromWkbGeometries(byte[] wkb);

        /// <summary>
        /// Writes an assignment to WKB bytes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Array of bytes.</returns>
        byte[] ToWkb(Shape value);

        /// <summary>
        /// Writes the specified geometries to a WKB bytes array.
        /// </summary>
        /// <param name="geometries">The geometries.</param>
        /// <returns>Array of bytes.</returns>
        byte[] ToWkb(IEnumerable<Geometry> geometries);
    }

    /// <summary>
    /// Interface for reading/writing T to/from a WKB bytestream.
    /// </summary>
    /// <typeparam name="T">T, or its descendant.</typeparam>
    public interface IWkbConverter<T>
    {
        /// <summary>
        /// Reads T from a WKB bytestream.
        /// </summary>
        /// <param name="wkb">The WKB.</param>
        /// <returns>T.</returns>
        T FromWkb(byte[] wkb);

        /// <summary>
        /// Writes T to WKB bytes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Array of bytes.</returns>
        byte[] ToWkb(T value);
    }
}
