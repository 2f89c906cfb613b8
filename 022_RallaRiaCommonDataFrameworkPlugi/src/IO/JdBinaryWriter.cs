/*
 * Binary writer that sends every primitive through one byte-array path. That path validates the
 * range, folds the bytes into a one-byte running checksum, and then either writes and flushes them
 * to the stream at once or, when Buffered is true, appends them to a growable internal buffer.
 * Multi-byte numbers and chars are laid out by the ToBytes extension in the current ByteOrder, and
 * strings become a run of char codes with no length prefix. Seek, decimal and float are rejected.
 * In buffered mode Flush sends only the bytes added since the previous Flush, and Clear resets the
 * buffer for reuse.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.IO
{
    public class JdBinaryWriter : BinaryWriter
    {
        /// <summary>
        /// Only reported through BaseEncoding; the char, string and ASCII writes below do not
        /// encode through it.
        /// </summary>
        private readonly Encoding _encoding = new UTF8Encoding();
        public const int DefaultBufferSize = 4096;
        /// <summary>
        /// This is read by every multi-byte write at the moment of the call, so changing it affects
        /// only later writes.
        /// </summary>
        private Endian _byteOrder;

        /// <summary>
        /// Gets or sets the checksum for the buffer.
        /// </summary>
        /// <value>The checksum for the buffer.</value>
        public int Checksum { get; set; }

        /// <summary>
        /// The internal buffer used to buffer data written until Flush() is called.
        /// </summary>
        protected byte[] InternalBuffer;

        /// <summary>
        /// Indicates the end index of the data which has been written as well as
        /// the index into which data will be next be written.
        /// </summary>
        protected int WritePos;

        /// <summary>
        /// Index of the start of unflushed data. Data before this index has already been
        /// flushed to the backing stream.
        /// </summary>
        protected int UnflushedPos;

        public JdBinaryWriter(Stream stream, int bufferSize) : base(stream)
        {
            Buffered = false;
            // Buffered starts false, so writes reach the stream directly until a caller turns
            // buffering on; bufferSize is only the starting size, since Buffer grows the array on
            // demand.
            InternalBuffer = new byte[bufferSize];
        }

        public JdBinaryWriter(Stream stream) : this(stream, DefaultBufferSize) {}

        public JdBinaryWriter(Stream stream, Encoding encoding, int bufferSize) : base(stream, encoding)
        {
            Buffered = false;
            _encoding = encoding;
            InternalBuffer = new byte[bufferSize];
        }

        public JdBinaryWriter(Stream stream, Encoding encoding) : this(stream, encoding, DefaultBufferSize) {}

        public int BufferedBytes
        {
            // Counts from the start of the buffer, so it still includes bytes already flushed
            // until Clear resets WritePos.
            get { return WritePos; }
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

        /// <summary>
        /// Clears all unflushed data from the buffer. Data already flushed still exists in the backing stream.
        /// </summary>
        public virtual void Clear()
        {
            // Resetting both positions makes the next buffered write overwrite the start of the
            // array; Checksum is not reset here.
            WritePos = 0;
            UnflushedPos = 0;
        }

        /// <summary>
        /// Flushes any buffered data to the backing stream and clears the buffer.
        /// </summary>
        public virtual void FlushAndClear()
        {
            Flush();
            Clear();
        }

        public override void Flush()
        {
            // Only the slice from UnflushedPos to WritePos is new. For example, after buffering 10
            // bytes, flushing and buffering 6 more, bytes 10 to 15 are written. In unbuffered mode
            // both positions stay 0, so nothing is sent.
            if (WritePos > UnflushedPos)
            {
                base.Write(InternalBuffer, UnflushedPos, WritePos - UnflushedPos);
                base.Flush();
                UnflushedPos = WritePos;
            }
        }

        /// <summary>
        /// Gets the internal buffer.
        /// </summary>
        public virtual byte[] GetBuffer()
        {
            // The live array is returned, and Buffer may replace it when it grows; only the first
            // WritePos bytes are meaningful.
            return InternalBuffer;
        }

        public override long Seek(int offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void Write(bool value)
        {
            // A bool is written as a single byte, 1 or 0.
            Write(value ? (byte)0x1 : (byte)0x0);
        }

        public override void Write(byte value)
        {
            // Wrapping the byte in an array routes it through the checked, checksummed and
            // buffered path.
            Write(new[] {value});
        }

        public override void Write(byte[] buffer)
        {
            Write(buffer, 0, buffer.Length);
        }

        public override void Write(byte[] buffer, int index, int count)
        {
            // All arguments are checked before the checksum is touched, so a rejected call changes
            // neither the checksum nor the buffer.
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            if ((buffer.Length - index) < count)
            {
                throw new ArgumentException();
            }
            UpdateChecksum(buffer, index, count);
            if (Buffered)
            {
                Buffer(buffer, index, count);
            }
            else
            {
                // Unbuffered writes are flushed to the stream on every call.
                base.Write(buffer, index, count);
                base.Flush();
            }
        }

        public override void Write(char ch)
        {
            // Each char goes out as its numeric UTF-16 code unit through Write(ushort), so a
            // surrogate pair is written as two separate units.
            Write(Convert.ToUInt16(ch));
        }

        public override void Write(char[] chars)
        {
            Write(chars, 0, chars.Length);
        }

        public override void Write(char[] chars, int index, int count)
        {
            // Each char is written separately, so the checksum and buffer are updated once per
            // char.
            for (int i = index; i < index + count; i++)
            {
                Write(Convert.ToUInt16(chars[i]));
            }
        }

        public override void Write(decimal value)
        {
            throw new NotSupportedException();
        }

        public override void Write(double value)
        {
            Write(value.ToBytes(ByteOrder));
        }

        public override void Write(int value)
        {
            Write(value.ToBytes(ByteOrder));
        }

        public override void Write(float value)
        {
            throw new NotSupportedException();
        }

        public override void Write(long value)
        {
            Write(value.ToBytes(ByteOrder));
        }

        public override void Write(sbyte value)
        {
            Write((byte) value);
        }

        public override void Write(short value)
        {
            Write(value.ToBytes(ByteOrder));
        }

        public override void Write(string value)
        {
            // No length prefix or terminator is written, unlike BinaryWriter's default string
            // format, so a reader must learn the length some other way.
            foreach (char c in value)
            {
                Write(c);
            }
        }

        public override void Write(uint value)
        {
            // The unsigned value is reinterpreted as the signed type of the same width, keeping
            // its bit pattern; for example, uint 0xFFFFFFFF becomes int -1.
            Write(((int)value).ToBytes(ByteOrder));
        }

        public override void Write(ulong value)
        {
            Write(((long)value).ToBytes(ByteOrder));
        }

        public override void Write(ushort value)
        {
            Write(((short)value).ToBytes(ByteOrder));
        }

        public virtual void WriteAsciiByte(char value)
        {
            WriteAsciiBytes(new[] { value });
        }

        public virtual void WriteAsciiBytes(string value)
        {
            WriteAsciiBytes(value.ToCharArray());
        }

        public virtual void WriteAsciiBytes(char[] value)
        {
            // Encoding.ASCII replaces chars outside 0–127 with '?', so one byte is written per
            // char.
            Write(Encoding.ASCII.GetBytes(value));
        }

        protected void Buffer(byte[] buffer, int index, int count)
        {
            // On overflow the array grows to twice its length plus the incoming count. For
            // example, with a 4096-byte buffer, WritePos 4000 and count 200, the new size is 8392.
            // Only the first WritePos bytes are copied across.
            if (count + WritePos > InternalBuffer.Length)
            {
                var nb = new byte[2 * InternalBuffer.Length + count];
                System.Buffer.BlockCopy(InternalBuffer, 0, nb, 0, WritePos);
                InternalBuffer = nb;
            }
            System.Buffer.BlockCopy(buffer, index, InternalBuffer, WritePos, count);
            WritePos += count; 
        }

        protected void UpdateChecksum(byte[] buffer, int index, int count)
        {
            // This method is protected, so it repeats the argument checks for callers that reach
            // it without going through Write.
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if ((index + count) > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("buffer");
            }
            for (int index2 = index; index2 < (index + count); index2++)
            {
                // The sum wraps modulo 256 through the byte cast. For example, a checksum of 250
                // followed by bytes 3 and 10 gives 253 and then 7.
                Checksum = (byte)(Checksum + buffer[index2]);
            }
        }
    }
}
