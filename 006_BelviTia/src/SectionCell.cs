using BelviTia;

/// <summary>
/// One section cell of an as-applied section map row: status, start and end time and, by version, four or eight metrics.
/// </summary>
internal class SectionCell
{
    public byte Status;
    public uint StartTime;
    public uint EndTime;
    public ushort Metric1;
    public ushort Metric2;
    public ushort Metric3;
    public ushort Metric4;
    public ushort Metric5;
    public ushort Metric6;
    public ushort Metric7;
    public ushort Metric8;
}
