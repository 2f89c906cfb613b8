using BelviTia;
using System.IO;

/// <summary>
/// TransportSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class BinTransportSetup : OpaqueRecord
{
    public BinTransportSetup()
    {
    }

    /// <summary>
    /// A new setup with the given SUID and name and an empty body.
    /// </summary>
    public BinTransportSetup(string suid, string name)
    {
        InitFromString(suid, name, V2RecTypes.TransportSetup);
    }

    public BinTransportSetup(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        BinTransportSetup r = new BinTransportSetup();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
