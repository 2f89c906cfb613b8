using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    /// <summary>
    /// The platform's endian. Unlike native endian, OS is not necessary 
    /// </summary>
    public enum Endian
    {
        /// <summary>
        /// Big endian.
        /// </summary>
        Big,

        /// <summary>
        /// The little endian.
        /// </summary>
        Little
    }

    /// <summary>
    /// Interface for binary converter.
    /// </summary>
    public interface IBinaryConverter
    {
        /// <summary>
        /// Reads the double.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="startIndex">Index of the start.</param>
        /// <param name="endian">The endian.</param>
        /// <returns>Result of the read</returns>
        double ReadDouble(byte[] bytes, int startIndex, Endian endian);

        /// <summary>
        /// Reads the long.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="startIndex">Index of the start.</param>
        /// <param name="endian">The endian.</param>
        /// <returns>Result of the read</returns>
        long ReadLong(byte[] bytes, int startIndex, Endian endian);

        /// <summary>
        /// Read the int.
        /// </summary>
        /// <param name="bytes">Array of bytes.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endian">The endian.</param>
        /// <returns>Result of the read</returns>
        int ReadInt(byte[] bytes, int startIndex, Endian endian);

        /// <summary>
        /// Read the short.
        /// </summary>
        /// <param name="bytes">Array of bytes.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endian">The endian.</param>
        /// <returns>Result of the read.</returns>
        short ReadShort(byte[] bytes, int startIndex, Endian endian);

        /// <summary>
        /// Read the boolean value.
        /// </summary>
        /// <param name="bytes">Array of bytes.</param>
        /// <param name="startIndex">The start index.</param>
        /// <returns>Result of the read.</returns>
        bool ReadBoolean(byte[] bytes, int startIndex);

        /// <summary>
        /// Read the string.
        /// </summary>
        /// <param name="bytes">Array of bytes.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="numberOfBytes">The number of bytes.</param>
        /// <returns>Result of the read.</returns>
        string ReadString(byte[] bytes, int startIndex, int numberOfBytes);
    }

    /// <summary>
    /// Utility to figure out the platform's endian.
    /// </summary>
    public interface IEndian
    {
        /// <summary>
        /// Gets the endian.
        /// </summary>
        /// <returns>The platform's endian.</returns>
        Endian GetNativeEndian();
    }

    /// <summary>
    /// Interface for extracting zip file.
    /// </summary>
    public interface ICrossZipUtility
    {
        /// <summary>
        /// Extracts the zip file to directory.
        /// </summary>
        /// <param name="pathFileZip">The path file zip.</param>
        /// <param name="pathDirectory">The path directory.</param>
        void ExtractZipFileToDirectory(string pathFileZip, string pathDirectory);
    }

    /// <summary>
    /// Id generator interface
    /// </summary>
    public interface IIdGenerator
    {
        /// <summary>
        /// Generate guid using values
        /// </summary>
        /// <param name="values">list of parameters</param>
        /// <returns>newly generated guid</returns>
        Guid Generate(params object[] values);

        /// <summary>
        /// Generate guid using utf8 character encoding with values
        /// </summary>
        /// <param name="values">list of parameters</param>
        /// <returns>newly generated guid</returns>
        Guid GenerateWithUtf8(params object[] values);

        /// <summary>
        /// Generates the long id.
        /// </summary>
        /// <param name="firstId">The first id.</param>
        /// <param name="secondId">The second id.</param>
        /// <returns>Long value of generated id.</returns>
        long GenerateLongId(uint firstId, uint secondId);

        /// <summary>
        /// Generates the long id.
        /// </summary>
        /// <param name="firstId">The first id.</param>
        /// <param name="secondId">The second id.</param>
        /// <param name="thirdId">The third id.</param>
        /// <param name="fourthId">The fourth id.</param>
        /// <returns>Long value of generated id.</returns>
        long GenerateLongId(uint firstId, uint secondId, uint thirdId, long fourthId);
    }
}
