using BelviTia;

/// <summary>
/// A grower of a card as its readers see it, over its grower setup record.
/// </summary>
internal class GrowerSource : ICNHV2Grower
{
    protected GrowerSetupRecord Record;
    protected PropertyBag Properties = new PropertyBag();

    public GrowerSource(GrowerSetupRecord record)
    {
        Record = record;
    }

    public GrowerSetupRecord b()
    {
        return Record;
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    public string Name => Record.GetGrowerName();

    public string SUID => Record.GetIdString();
}
