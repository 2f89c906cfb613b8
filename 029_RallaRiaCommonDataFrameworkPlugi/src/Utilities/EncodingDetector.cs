/*
 * Chooses a text Encoding from .cpg content or a language driver id, and separately sniffs the
 * encoding of a stream. GetEncoding first tries the .cpg content, parsed as a numeric code page or
 * else looked up as an encoding name. It falls back to a fixed table that maps the driver byte to
 * a code page. GetFileEncoding instead reads a whole stream through a strict UTF-8 reader, reports
 * the encoding name it ended with, and rewinds the stream so the caller can read it again.
 */
using System;
using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public class EncodingDetector : IEncodingDetector
    {
        #region Language driver ID
        /// <summary>
        /// Each driver id below pairs with the code page identifier passed to Encoding.GetEncoding
        /// in the switch; any byte not listed falls to the UTF-8 default.
        /// </summary>
        private const byte DosUnitedStatesLanguageDriverId = 0x01;
        private const int DosUnitedStatesCodePage = 437;

        private const byte SosMultilingualLanguageDriverId = 0x02;
        private const int DosMultilingualCodePage = 850;

        private const byte WinAnsiLanguageDriverId = 0x03;
        private const int WinAnsiCodePage = 1252;

        private const byte MacLanguageDriverId = 0x04;
        private const int MacCodePage = 10000;

        private const byte DosEasternEuropeanLanguageDriverId = 0x64;
        private const int DosEasternEuropeanCodePage = 852;

        private const byte DosNordicLanguageDriverId = 0x65;
        private const int DosNordicCodePage = 865;

        private const byte DosRussianLanguageDriverId = 0x66;
        private const int DosRussianCodePage = 866;

        private const byte DosIcelandicLanguageDriverId = 0x67;
        private const int DosIcelandicCodePage = 861;

        private const byte DosGreekLanguageDriverId = 0x6A;
        private const int DosGreekCodePage = 737;

        private const byte DosTurkishLanguageDriverId = 0x6B;
        private const int DosTurkishCodePage = 857;

        private const byte MacRussianLanguageDriverId = 0x96;
        private const int MacRussianCodePage = 10007;

        private const byte MacEasterEuropeanLanguageDriverId = 0x97;
        private const int MacEasterEuropeanCodePage = 10029;

        private const byte MacGreekLanguageDriverId = 0x98;
        private const int MacGreekCodePage = 10006;

        private const byte WinEasternEuropeanLanguageDriverId = 0xC8;
        private const int WinEasternEuropeanCodePage = 1250;

        private const byte WinRussianLanguageDriverId = 0xC9;
        private const int WinRussian = 1251;

        private const byte WinTurkishLanguageDriverId = 0xCA;
        private const int WinTurkishCodePage = 1254;

        private const byte WinGreekLanguageDriverId = 0xCB;
        private const int WinGreekCodePage = 1253;

        private const byte WinChineseLanguageDriverId = 0x7A;
        private const int WinChineseCodePage = 936;

        private const byte WinJapaneseLanguageDriverId = 0x7B;
        private const int WinJapaneseCodePage = 932;

        private const byte WinThaiLanguageDriverId = 0x7C;
        private const int WinThaiCodePage = 874;

        private const byte WinHebrewLanguageDriverId = 0x7D;
        private const int WinHebrewCodePage = 1255;

        private const byte WinArabicLanguageDriverId = 0x7E;
        private const int WinArabicCodePage = 1256;

        private const byte WinKoreanLanguageDriverId = 0x79;
        private const int WinKoreanCodePage = 949;

        private const byte WinChinese2LanguageDriverId = 0x78;
        private const int WinChinese2CodePage = 950;
        #endregion

        /// <summary>
        /// The .cpg text takes priority, and the driver id is consulted only when that yields no
        /// encoding, so a usable .cpg overrides a conflicting id.
        /// </summary>
        public Encoding GetEncoding(byte languageDriverId, string cpgFileContent)
        {
            return GetEncoding(cpgFileContent) ?? GetEncoding(languageDriverId);
        }

        /// <summary>
        /// Returns null instead of throwing on any failure, which is what lets the public overload
        /// fall back.
        /// </summary>
        private Encoding GetEncoding(string cpgFileContent)
        {
            try
            {
                int codePage;
                // int.TryParse accepts surrounding whitespace, so content such as 1252 followed by
                // a newline is still taken as a code page.
                if (int.TryParse(cpgFileContent, out codePage))
                {
                    return Encoding.GetEncoding(codePage);
                }
                // Null, empty or unknown names, and code pages the runtime does not provide, throw
                // from Encoding.GetEncoding and end up as null below.
                return Encoding.GetEncoding(cpgFileContent);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the string overload, exceptions from Encoding.GetEncoding are not caught here.
        /// </summary>
        private Encoding GetEncoding(byte languageDriverId)
        {
            switch (languageDriverId)
            {
                case DosUnitedStatesLanguageDriverId:
                    return Encoding.GetEncoding(DosUnitedStatesCodePage);
                case SosMultilingualLanguageDriverId:
                    return Encoding.GetEncoding(DosMultilingualCodePage);
                case WinAnsiLanguageDriverId:
                    return Encoding.GetEncoding(WinAnsiCodePage);
                case MacLanguageDriverId:
                    return Encoding.GetEncoding(MacCodePage);
                case DosEasternEuropeanLanguageDriverId:
                    return Encoding.GetEncoding(DosEasternEuropeanCodePage);
                case DosNordicLanguageDriverId:
                    return Encoding.GetEncoding(DosNordicCodePage);
                case DosRussianLanguageDriverId:
                    return Encoding.GetEncoding(DosRussianCodePage);
                case DosIcelandicLanguageDriverId:
                    return Encoding.GetEncoding(DosIcelandicCodePage);
                case DosGreekLanguageDriverId:
                    return Encoding.GetEncoding(DosGreekCodePage);
                case DosTurkishLanguageDriverId:
                    return Encoding.GetEncoding(DosTurkishCodePage);
                case MacRussianLanguageDriverId:
                    return Encoding.GetEncoding(MacRussianCodePage);
                case MacEasterEuropeanLanguageDriverId:
                    return Encoding.GetEncoding(MacEasterEuropeanCodePage);
                case MacGreekLanguageDriverId:
                    return Encoding.GetEncoding(MacGreekCodePage);
                case WinEasternEuropeanLanguageDriverId:
                    return Encoding.GetEncoding(WinEasternEuropeanCodePage);
                case WinRussianLanguageDriverId:
                    return Encoding.GetEncoding(WinRussian);
                case WinTurkishLanguageDriverId:
                    return Encoding.GetEncoding(WinTurkishCodePage);
                case WinGreekLanguageDriverId:
                    return Encoding.GetEncoding(WinGreekCodePage);
                case WinChineseLanguageDriverId:
                    return Encoding.GetEncoding(WinChineseCodePage);
                case WinJapaneseLanguageDriverId:
                    return Encoding.GetEncoding(WinJapaneseCodePage);
                case WinThaiLanguageDriverId:
                    return Encoding.GetEncoding(WinThaiCodePage);
                case WinHebrewLanguageDriverId:
                    return Encoding.GetEncoding(WinHebrewCodePage);
                case WinArabicLanguageDriverId:
                    return Encoding.GetEncoding(WinArabicCodePage);
                case WinKoreanLanguageDriverId:
                    return Encoding.GetEncoding(WinKoreanCodePage);
                case WinChinese2LanguageDriverId:
                    return Encoding.GetEncoding(WinChinese2CodePage);
                default:
                    // Any unlisted byte, including 0, is treated as UTF-8.
                    return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Returns an encoding name rather than an Encoding, and needs a seekable stream because it
        /// rewinds before returning.
        /// </summary>
        public string GetFileEncoding(Stream fileStream)
        {
            // Exception fallbacks make invalid UTF-8 bytes throw instead of being replaced, which
            // is how non-UTF-8 content is detected.
            var targetEncoding = Encoding.GetEncoding("utf-8", new EncoderExceptionFallback(), new DecoderExceptionFallback());
            // leaveOpen is true so disposing the reader does not close the caller's stream, which
            // is rewound and reused afterwards.
            using (var stream = new StreamReader(fileStream, targetEncoding, true, 1024, true)) // let it detect the encoding
            {
                string encoding;
                try
                {
                    while (!stream.EndOfStream) // read to end to get encoding even if it is not on the first line
                    {
                        stream.ReadLine();
                    }
                    // Gives utf-8 when every line decoded, or the name of the encoding a byte
                    // order mark switched the reader to.
                    encoding = stream.CurrentEncoding.BodyName;
                }
                catch (Exception) // thrown when trying to read a stream with a different encoding from the detected one
                {
                    // Any failure while reading is reported as ISO-8859-1, a single-byte encoding
                    // that decodes every byte value.
                    encoding = "ISO-8859-1";
                }
                fileStream.Seek(0, SeekOrigin.Begin); // seek back to first byte in the stream
                return encoding;
            }
        }
    }
}
