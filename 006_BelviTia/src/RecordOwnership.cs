/*
 * Holds a shared static flag that FieldFile passes as the third argument when it builds swath
 * setup files.
 */
using BelviTia;
public static class RecordOwnership
{
    private static bool m_OwnRecord;
    public static bool OwnRecord
    {
        get
        {
            return m_OwnRecord;
        }
        set
        {
            m_OwnRecord = value;
        }
    }
}
