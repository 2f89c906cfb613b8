using BelviTia;

/// <summary>
/// The 32-bit check of datum entries: CRC-32 (IEEE, reflected, polynomial 0xEDB88320).
/// </summary>
internal static class ChecksumHelper
{
    public static uint Compute(byte[] bytes)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in bytes)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++)
            {
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
        }
        return ~crc;
    }
}
