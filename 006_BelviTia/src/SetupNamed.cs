using System.Collections;
using BelviTia;

/// <summary>
/// Setup wrapper over an operator or a tag record: its id and its name (the record's name). The
/// operator's display formats are kept on the wrapper only; the operator record holds none.
/// </summary>
internal class SetupNamed : ICNHV2SetupOperator, ICNHV2SetupTag
{
    protected V2Record Native;
    protected PropertyCollection Properties = new PropertyCollection();

    public SetupNamed(V2Record native)
    {
        Native = native;
    }

    public ICNHV2SetupPropertyColl AdditionalProperties => Properties;

    public string Name
    {
        get { return Native.GetName(); }
        set
        {
            Native.SetName(value);
            Native.Stamp();
        }
    }

    public string SUID => Native.GetIdString();

    public CNHV2MonitorSetupDateFormat DateFormat { set; private get; }

    public CNHV2MonitorSetupDecimalFormat DecimalFormat { set; private get; }

    public CNHV2MonitorSetupDefaultUnits DefaultUnits { set; private get; }

    public CNHV2MonitorSetupTimeFormat TimeFormat { set; private get; }
}

/// <summary>
/// The operators of a setup card (its operator setup file), found by SUID.
/// </summary>
internal class SetupOperatorCollection : DataCollectionBase<ICNHV2SetupOperator>, ICNHV2SetupOperatorColl, IEnumerable
{
    protected OperatorSetupFile Factory;

    public void SetFactory(OperatorSetupFile factory)
    {
        Factory = factory;
        lo.Clear();
        for (int i = 0; factory != null && i < factory.GetRecordCount(); i++)
        {
            lo.Add(new SetupNamed(factory.GetOperatorAt(i)));
        }
    }

    public void AddOperator(ICNHV2Operator oper, out ICNHV2SetupOperator result)
    {
        result = new SetupNamed(Factory.AddOperator((OperatorSetupRecord)((NamedSource)oper).b(), false));
        lo.Add(result);
    }

    public bool IsOperatorInColl(ref string SUID, ref ICNHV2SetupOperator foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }

    public void NewSetupOperator(out ICNHV2SetupOperator oper, string suid)
    {
        oper = new SetupNamed(Factory.CreateOperator(suid));
        lo.Add(oper);
    }

    public void NewSetupOperator(out ICNHV2SetupOperator oper)
    {
        NewSetupOperator(out oper, null);
    }
}

/// <summary>
/// The tags of a setup card (its tag setup file), found by SUID.
/// </summary>
internal class SetupTagCollection : DataCollectionBase<ICNHV2SetupTag>, ICNHV2SetupTagColl, IEnumerable
{
    protected TagSetupFile Factory;

    public void SetFactory(TagSetupFile factory)
    {
        Factory = factory;
        lo.Clear();
        for (int i = 0; factory != null && i < factory.GetRecordCount(); i++)
        {
            lo.Add(new SetupNamed(factory.GetTagAt(i)));
        }
    }

    public void AddTag(ICNHV2Tag Tag, out ICNHV2SetupTag result)
    {
        result = new SetupNamed(Factory.AddTag((TagSetupRecord)((NamedSource)Tag).b(), false));
        lo.Add(result);
    }

    public bool IsTagInColl(ref string SUID, ref ICNHV2SetupTag foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }

    public void NewSetupTag(out ICNHV2SetupTag Tag, string suid)
    {
        Tag = new SetupNamed(Factory.CreateTag(suid));
        lo.Add(Tag);
    }

    public void NewSetupTag(out ICNHV2SetupTag Tag)
    {
        NewSetupTag(out Tag, V2_SUID.GenerateSUID());
    }
}
