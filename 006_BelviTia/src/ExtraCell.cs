using BelviTia;

/// <summary>
/// One extra cell of an as-applied section map row: a value and, by version, up to eight metrics.
/// </summary>
internal class ExtraCell
{
    public ushort Value;
    public ushort Metric1;
    public ushort Metric2;
    public ushort Metric3;
    public ushort Metric4;
    public ushort Metric5;
    public ushort Metric6;
    public ushort Metric7;
    public ushort Metric8;
}
