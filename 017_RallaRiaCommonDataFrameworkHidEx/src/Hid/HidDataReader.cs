/*
 * Reads a HID file as CSV, turns each parsed record into a HidModule with the caller's mapper, and
 * passes each module through the invalid-content fixer before yielding it.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor.Utilities;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidDataReader : IHidDataReader
    {
        private readonly ICsvParser _csvParser;
        private readonly IInvalidContentUtility _invalidContentUtility;

        public HidDataReader(ICsvParser csvParser,
            IInvalidContentUtility invalidContentUtility)
        {
            _csvParser = csvParser;
            _invalidContentUtility = invalidContentUtility;
        }

        /// <summary>
        /// Uses the default CSV parser and fixer.
        /// </summary>
        public HidDataReader()
            : this(new CsvParser(),
                new InvalidContentUtility())
        {
        }

        public IEnumerable<HidModule> Read(IHidMapper hidMapper, string hidFilePath)
        {
            // A null mapper or empty path gives an empty sequence.
            if (hidMapper == null || string.IsNullOrEmpty(hidFilePath))
            {
                return Enumerable.Empty<HidModule>();
            }

            // Select is deferred, so mapping and fixing run only when the result is enumerated.
            return _csvParser.Parse(hidFilePath)
                .Select(x => _invalidContentUtility.FixInvalidContent(hidMapper.Map(x)));
        }
    }
}
