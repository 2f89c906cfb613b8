using BelviTia;
/// <summary>
/// Common constants.
/// </summary>
internal class CommonConstants
{
    public const ushort NAN16 = 0xFFFF; //Nan16 is a value put into objects to designate as invalid (not checked)

    public const uint NAN32 = 0xFFFFFFFF; //Nan32 is a value put into objects to designate as invalid (not checked)

    /// <summary>
    /// Blank SUIDs in files are written as eight zero characters, which Trim does not remove.
    /// </summary>
    public const string EMPTY_SUID = "\0\0\0\0\0\0\0\0"; // eight empty characters, not whitespace.

    public const int INVALID_REF = 200; // Invalid array reference.

    public CommonConstants()
    {

    }


    private enum GpsFixStatus : byte
    {
        NoFix = 0,
        GpsFix = 1,
        DifferentialFix = 2,
        HPConv = 3,
        RtkFix = 4,
        RtkFloat = 5,
    }
};
