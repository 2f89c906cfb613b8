/*
 * Fixed byte offsets, sizes and one-character type codes for dBase table files, plus the map from
 * each type code to the .NET type its values take.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants
{
    public static class DbfFile
    {
        public const int NumberOfRecordsPosition = 4;
        public const int HeaderBytesPosition = 8;
        public const int RecordsBytesPosition = 10;
        public const int FieldDescriptorArrayPosition = 32;
        public const int FieldDescriptorArrayLength = 32;
        public const int FieldNameLength = 11;
        /// <summary>
        /// The type byte directly follows the 11-byte field name, so this equals FieldNameLength.
        /// </summary>
        public const int FieldTypePosition = 11;
        public const int FieldLengthPosition = 16;
        public const int FieldDecimalCountPosition = 17;
        public const int LanguageDriverId = 29;
        public const char NumberColumnType = 'N';
        public const char CharacterColumnType = 'C';
        public const char DateColumnType = 'D';
        public const char BooleanColumnType = 'L';
        public const char LongColumnType = '+';
        public const char FloatColumnType = 'F';
        public const char ByteArrayColumnType = 'B';
        public const char TimeStampColumnType = '@';
        /// <summary>A time stamp's day is a Julian day number; this is DateTime.MinValue's.</summary>
        public const int JulianDayOfMinValue = 1721426;
        /// <summary>
        /// LongTypes and DoubleTypes each list codes that DataTypes maps to long and double
        /// respectively.
        /// </summary>
        public static readonly char[] LongTypes = { '+', 'I' };
        public static readonly char[] DoubleTypes = { 'N', 'O' };
        public static readonly char[] FloatTypes = { 'F' };

        /// <summary>
        /// Some keys are literals that duplicate the constants above, so changing a constant does
        /// not change its key here; a repeated key would make the class's static initialisation
        /// throw.
        /// </summary>
        public static readonly Dictionary<char, Type> DataTypes = new Dictionary<char, Type>
        {
            {'B', typeof (byte[])},
            {CharacterColumnType, typeof (string)},
            {DateColumnType, typeof (DateTime)},
            {'N', typeof (double)},
            {BooleanColumnType, typeof (bool)},
            {'M', typeof (string)},
            {TimeStampColumnType, typeof(DateTime) },
            {'I', typeof (long)},
            {LongColumnType, typeof (long)},
            {FloatColumnType, typeof (float)},
            {'O', typeof (double)},
            {'G', typeof (string)}
        };
    }
}
