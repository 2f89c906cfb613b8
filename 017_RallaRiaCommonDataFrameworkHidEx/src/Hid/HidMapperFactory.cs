/*
 * Picks the row mapper that fits an HID file by matching its file name. For plain HIDC files it
 * also uses the column count that ICsvParser reports. The checks run in a fixed order because the
 * patterns overlap.
 */
using System.IO;
using System.Text.RegularExpressions;
using RallaRia.CommonDataFramework.HidExtractor.Utilities;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidMapperFactory : IHidMapperFactory
    {
        private readonly ICsvParser _csvParser;

        public HidMapperFactory()
            : this(new CsvParser())
        {
        }

        public HidMapperFactory(ICsvParser csvParser)
        {
            _csvParser = csvParser;
        }

        public IHidMapper GetMapper(string hidPath)
        {
            var fileName = Path.GetFileName(hidPath);
            
            // Names matching the HIDDZ pattern would also match HIDC, so they are turned away
            // first and get no mapper.
            if (string.IsNullOrEmpty(fileName) || IsMatch(fileName, HidRegExConstants.HIDDZ))
            {
                return null;
            }

            // Any HIDC...B name also matches the HIDC pattern, so this test must come before it;
            // for example, HIDC01B.TXT gets HidCbMapper.
            if (IsMatch(fileName, HidRegExConstants.HIDCB))
            {
                return new HidCbMapper();
            }

            if (IsMatch(fileName, HidRegExConstants.HIDC))
            {

                // A count of 27 covers positions 0 to 26, the range HidCbMapper reads.
                if (_csvParser.GetColumnLength(hidPath) == 27)
                    return new HidCbMapper();

                return new HidCMapper();
            }

            if (IsMatch(fileName, HidRegExConstants.MODULE))
            {
                return new HidModuleMapper();
            }

            return null;
        }

        private bool IsMatch(string hidPath, string fileType)
        {
            // Each * becomes .*; the match is unanchored and case-insensitive, so hidc01.txt
            // matches HIDC.*\.TXT.
            var regex = new Regex(fileType.Replace("*", ".*"), RegexOptions.IgnoreCase);
            return regex.IsMatch(hidPath);
        }
    }
}
