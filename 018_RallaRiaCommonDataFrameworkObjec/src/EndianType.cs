/*
 * Reports the running machine's byte order as an Endian value.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class EndianType : IEndian
    {
        public Endian GetNativeEndian()
        {
            return System.BitConverter.IsLittleEndian ? Endian.Little : Endian.Big;
        }
    }
}
