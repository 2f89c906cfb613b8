using BelviTia;
using System.IO;

/// <summary>
/// TransportLog record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 event type a (uint), 4 id h (uint), 8 latitude e and 16 longitude f
/// (8-byte doubles), 24 elevation g and 28 capacity d (4-byte floats), 32 transport SUID b (8 ASCII),
/// 40 transport name c (18 bytes).
/// </summary>
internal class TransportEvent : OpaqueRecord
{
    public TransportEvent()
    {
    }

    public TransportEvent(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        TransportEvent r = new TransportEvent();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public int a() => (int)U32(0);

    public uint h() => U32(4);

    public double e() => F64(8);

    public double f() => F64(16);

    public double g() => F32(24);

    public double d() => F32(28);

    public string b() => Code(32);

    public string c() => Name18(40);
}
