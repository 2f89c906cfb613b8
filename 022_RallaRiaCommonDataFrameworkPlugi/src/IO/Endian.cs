/*
 * Byte-order choices; LittleEndian is an alias that shares Little's value 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.IO
{
    public enum Endian
    {
        Big = 0,
        Little = 1,
        LittleEndian = Little
    }
}
