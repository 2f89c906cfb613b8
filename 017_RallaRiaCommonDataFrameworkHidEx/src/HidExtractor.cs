/*
 * Turns a HID file into documentation objects: the mapper factory picks a mapper for the path, the
 * data reader reads records with it, and records are grouped by CFF into one HidDocumentation
 * each.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.HidExtractor
{
    public class HidExtractor : IHidExtractor
    {
        private readonly IHidMapperFactory _hidMapperFactory;
        private readonly IHidDataReader _hidDataReader;

        public HidExtractor(IHidMapperFactory hidMapperFactory, IHidDataReader hidDataReader)
        {
            _hidMapperFactory = hidMapperFactory;
            _hidDataReader = hidDataReader;
        }

        public HidExtractor() : this(new HidMapperFactory(), new HidDataReader())
        {
        }

        public IEnumerable<IDocumentation> Map(string hidFilePath)
        {
            var mapper = _hidMapperFactory.GetMapper(hidFilePath);

            // With no mapper for the path, the sequence is empty and nothing is read.
            if (mapper == null)
            {
                yield break;
            }

            // Runs only on enumeration; records with CFF A, B, A give two documents, A first.
            var grouped = _hidDataReader.Read(mapper, hidFilePath).GroupBy(x => x.CFF);

            foreach (var g in grouped)
            {
                yield return new HidDocumentation(g.AsEnumerable());
            }
        }
    }
}
