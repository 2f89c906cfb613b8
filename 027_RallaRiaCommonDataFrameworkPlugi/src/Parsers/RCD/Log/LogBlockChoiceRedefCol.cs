/*
 * Redefines a choice column that carries a 2-byte base choice after the common redefinition
 * fields; Skip steps over both without decoding them.
 */
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockChoiceRedefCol : LogBlockRedefCol
    {
        /// <summary>
        /// Reads nothing and leaves BaseChoice at 0.
        /// </summary>
        public LogBlockChoiceRedefCol()
            : base(LogBlockColType.Choice)
        {
        }

        public LogBlockChoiceRedefCol(LogBlockRedefType redefType, JdBinaryReader reader, Encoding encoding)
            : base(redefType, LogBlockColType.Choice, reader, encoding)
        {
            Init(reader, encoding);
        }

        public short BaseChoice { get; private set; }

        /// <summary>
        /// Must stay in step with Init: it skips whatever the base class skips, plus the 2 bytes
        /// Init reads.
        /// </summary>
        internal static void Skip(Stream stream)
        {
            LogBlockRedefCol.Skip(stream);
            stream.Seek(2 /* Base value */, SeekOrigin.Current);
        }

        private void Init(JdBinaryReader reader, Encoding encoding)
        {
            BaseChoice = reader.ReadInt16();
        }
    }
}
