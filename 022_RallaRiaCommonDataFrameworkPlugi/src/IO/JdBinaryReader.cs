/*
 * Extends BinaryReader so the overridden reads go through ReadBytes or Read(byte[], int, int).
 * Those add each byte to a running one-byte checksum and, while Buffered is on, append it to a
 * growable internal buffer. Multi-byte integers and doubles are decoded by ConverterUtil using the
 * ByteOrder setting; unsigned, char, boolean and string reads are built on those. A short read
 * throws EndOfStreamException, but only after the bytes already received have been registered.
 * ReadSingle, Read(), ReadString() and Read of chars throw NotSupportedException.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.IO
{
    public class JdBinaryReader : BinaryReader
    {
        private const int DefaultBufferSize = 4096;
        /// <summary>
        /// Only reported through BaseEncoding; none of the overridden reads decode with it.
        /// </summary>
        private readonly Encoding _encoding = new UTF8Encoding();
        private byte[] _buffer;
        /// <summary>
        /// Each update truncates to a byte, so after RegisterBytesRead runs the value lies between
        /// 0 and 255, whatever the setter stored.
        /// </summary>
        private int _checkSum;
        private Endian _byteOrder;
        /// <summary>
        /// Number of valid bytes at the start of _buffer; Clear resets it without shrinking the
        /// array.
        /// </summary>
        private int _writePos;
        public JdBinaryReader(Stream stream, int bufferSize)
            : base(stream)
        {
            // Recording starts off, so bytes read before Buffered is set are counted in the
            // checksum but not kept.
            Buffered = false;
            _buffer = new byte[bufferSize];
        }

        public JdBinaryReader(Stream stream)
            : this(stream, DefaultBufferSize)
        {
        }

        public JdBinaryReader(Stream stream, Encoding encoding, int bufferSize)
            : base(stream, encoding)
        {
            Buffered = false;
            _encoding = encoding;
            _buffer = new byte[bufferSize];
        }

        public JdBinaryReader(Stream stream, Encoding encoding)
            : this(stream, encoding, DefaultBufferSize)
        {
        }

        public int BufferedBytes
        {
            get { return _writePos; }
        }

        public bool Buffered { get; set; }

        public Encoding BaseEncoding
        {
            get { return _encoding; }
        }

        public Endian ByteOrder
        {
            get { return _byteOrder; }
            set { _byteOrder = value; }
        }

        public int Checksum
        {
            get { return _checkSum; }
            set { _checkSum = value; }
        }

        public virtual void Clear()
        {
            _writePos = 0;
        }

        /// <summary>
        /// Returns the internal array itself, which can be longer than BufferedBytes. Only the
        /// first BufferedBytes entries are valid, and a later growth replaces the array.
        /// </summary>
        public virtual byte[] GetBuffer()
        {
            return _buffer;
        }

        public override decimal ReadDecimal()
        {
            // Reads an 8-byte integer in ByteOrder and converts it, so the result never has a
            // fraction.
            return Convert.ToDecimal(ReadInt64());
        }

        public override double ReadDouble()
        {
            return ConverterUtil.ToDouble(ReadBytes(8), 0, ByteOrder);
        }

        public override short ReadInt16()
        {
            return ConverterUtil.ToInt16(ReadBytes(2), 0, ByteOrder);
        }

        public override int ReadInt32()
        {
            return ConverterUtil.ToInt32(ReadBytes(4), 0, ByteOrder);
        }

        public override long ReadInt64()
        {
            return ConverterUtil.ToInt64(ReadBytes(8), 0, ByteOrder);
        }

        public override ushort ReadUInt16()
        {
            // The cast keeps the bits: two 0xFF bytes read as -1 become 65535.
            return (ushort) ReadInt16();
        }

        public override uint ReadUInt32()
        {
            return (uint) ReadInt32();
        }

        public override ulong ReadUInt64()
        {
            return (ulong) ReadInt64();
        }

        public override float ReadSingle()
        {
            throw new NotSupportedException();
        }

        public virtual char ReadAsciiByte()
        {
            return (char) ReadByte();
        }

        /// <summary>
        /// One byte per character, with the byte value used as the code point, so a byte of 200
        /// becomes the character with code 200.
        /// </summary>
        public virtual string ReadAsciiBytes(int count)
        {
            var sb = new StringBuilder(count);

            for (var i = 0; i < count; i++)
            {
                sb.Append(ReadAsciiByte());
            }

            return sb.ToString();
        }

        public override int Read()
        {
            throw new NotSupportedException();
        }

        public override bool ReadBoolean()
        {
            // 1 = true
            return (ReadByte() == 1);
        }

        public override char ReadChar()
        {
            // Reads a two-byte UTF-16 code unit in ByteOrder rather than decoding through an
            // encoding.
            return (char) ReadUInt16();
        }

        public override sbyte ReadSByte()
        {
            return (sbyte) ReadByte();
        }

        public override string ReadString()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Here count is a number of characters, each two bytes long, so count 5 consumes 10 bytes.
        /// </summary>
        public virtual string ReadString(int count)
        {
            var sb = new StringBuilder(count);

            for (var i = 0; i < count; i++)
            {
                sb.Append(ReadChar());
            }

            return sb.ToString();
        }

        public override int Read(byte[] buffer, int index, int count)
        {
            var bytesRead = base.Read(buffer, index, count);

            // Bytes are registered before the length check, so a short read still updates the
            // checksum and buffer.
            RegisterBytesRead(buffer, index, bytesRead);

            if (bytesRead < count)
            {
                throw new EndOfStreamException();
            }

            return bytesRead;
        }

        public override int Read(char[] buffer, int index, int count)
        {
            throw new NotSupportedException();
        }

        public override char[] ReadChars(int count)
        {
            // Reads count two-byte characters in ByteOrder, like ReadString(int), but returns them
            // as an array.
            var chars = new char[count];

            for (var i = 0; i < count; i++)
            {
                chars[i] = ReadChar();
            }

            return chars;
        }

        public override byte ReadByte()
        {
            return ReadBytes(1)[0];
        }

        public override byte[] ReadBytes(int count)
        {
            var bytes = base.ReadBytes(count);

            RegisterBytesRead(bytes, 0, bytes.Length);

            if (bytes.Length < count)
            {
                throw new EndOfStreamException();
            }

            return bytes;
        }

        protected void Buffer(byte[] buffer, int index, int count)
        {
            if ((count + _writePos) > _buffer.Length)
            {
                // When the new bytes do not fit, capacity becomes twice the old length plus count.
                // With 4096, _writePos 4000 and count 200, the new buffer is 8392 bytes.
                var tempBuffer = new byte[(2*_buffer.Length) + count];

                System.Buffer.BlockCopy(_buffer, 0, tempBuffer, 0, _writePos);

                _buffer = tempBuffer;
            }

            System.Buffer.BlockCopy(buffer, index, _buffer, _writePos, count);

            _writePos += count;
        }

        protected void RegisterBytesRead(byte[] bytes, int index, int count)
        {
            for (var i = index; i < (index + count); i++)
            {
                // The sum wraps at 256: a checksum of 250 plus a byte of 10 gives 260, stored as
                // 4.
                _checkSum = (byte) (_checkSum + bytes[i]);
            }

            if (Buffered)
            {
                Buffer(bytes, index, count);
            }
        }
    }


}
