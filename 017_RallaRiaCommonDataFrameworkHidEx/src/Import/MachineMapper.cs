/*
 * Builds a `Machine` from the module's machine serial number, or returns null when the module is
 * null or the number is empty.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class MachineMapper : IMachineMapper
    {
        public Machine Map(HidModule hidModule)
        {
            string serialNumber = hidModule?.MachineSerialNumber;

            if ( string.IsNullOrEmpty(serialNumber) )
                return null;

            return new Machine { SerialNumber = hidModule.MachineSerialNumber };
        }

    }

}
