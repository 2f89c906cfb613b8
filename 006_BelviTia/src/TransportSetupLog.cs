using BelviTia;
using System.IO;

/// <summary>
/// Task log of transport setup records.
/// </summary>
internal class TransportSetupLog : SummaryLogFile<BinTransportSetup>
{
    public TransportSetupLog(string path, bool readOnly) : base(path, readOnly, V2Record.V2RecTypes.TransportSetup)
    {
    }

    /// <summary>
    /// Only Duplicate uses this constructor.
    /// </summary>
    private TransportSetupLog(string path) : base(path, V2Record.V2RecTypes.TransportSetup)
    {
    }

    public override DataFile Duplicate(string path, bool reload = true)
    {
        // The copy keeps this log's file name under the target directory and takes its records
        // from this log.
        TransportSetupLog dst = new TransportSetupLog(Path.Combine(path, GetFileName()));
        dst.CopyRecordsFrom(this);
        return dst;
    }

    public override int EstimatedRecordSize()
    {
        return 64;
    }
}
