/*
 * Builds a `Producer` named after the module's producer id, or returns null when the module is
 * null or the id is empty.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class ProducerMapper : IProducerMapper
    {
        public Producer Map(HidModule hidModule)
        {
            string producerId = hidModule?.ProducerId;

            if (string.IsNullOrEmpty(producerId))
                return null;

            return new Producer { Name = hidModule.ProducerId };
        }

    }

}
