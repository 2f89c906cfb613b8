using System;
using System.Collections;
using BelviTia;

/// <summary>
/// Setup wrapper over a farm setup file: the farm record's name and grower, and the farm's fields.
/// </summary>
internal class SetupFarm : ICNHV2SetupFarm
{
    protected FarmSetupFile Native;
    protected SetupFieldCollection Fields;
    protected PropertyCollection Properties = new PropertyCollection();

    public SetupFarm(FarmSetupFile native)
    {
        Native = native;
    }

    public FarmSetupFile GetNative()
    {
        return Native;
    }

    public ICNHV2SetupPropertyColl AdditionalSetupProperties => Properties;

    public string GrowerName => Native.Save().Stamp();

    public string GrowerSUID => Native.Save().MarkDeleted();

    public string Name
    {
        get { return Native.Save().GetFarmName(); }
        set { Native.Save().SetFarmName(value); }
    }

    /// <summary>The farm's fields: those of its file, and those added through the collection.</summary>
    public ICNHV2SetupFieldColl SetupFieldCollection
    {
        get
        {
            if (Fields == null)
            {
                Fields = new SetupFieldCollection();
                Fields.SetFactory(Native);
                int count = Native.GetRecordType();
                for (int i = 0; i < count; i++)
                {
                    SetupField setupField = new SetupField();
                    setupField.BindNative(Native.GetRecord(i));
                    Fields.Add(setupField);
                }
            }
            return Fields;
        }
    }

    /// <summary>Links the farm record to the grower's record (its id and name).</summary>
    public ICNHV2SetupGrower SetupGrower
    {
        set
        {
            GrowerSetupRecord grower = ((SetupGrower)value).GetNative();
            Native.Save().SetGrower(ref grower);
        }
    }

    public string SUID => Native.Save().GetIdString();
}

/// <summary>
/// The farms of a setup card, found by SUID or by name; new farms are new farm files of the card.
/// </summary>
internal class SetupFarmCollection : DataCollectionBase<ICNHV2SetupFarm>, ICNHV2SetupFarmColl, IEnumerable
{
    protected DataCard Card;

    public void SetFactory(DataCard card)
    {
        Card = card;
        lo.Clear();
        int count = card.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            lo.Add(new SetupFarm(card.GetRecord(i)));
        }
    }

    public bool IsFarmInColl(ref string SUID, ref ICNHV2SetupFarm foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }

    public bool IsFarmInColl(string Name, ref ICNHV2SetupFarm foundObj)
    {
        return Find(x => x.Name == Name, ref foundObj);
    }

    /// <summary>A copy of a farm read from another card (its farm file and fields).</summary>
    public void AddFarm(ICNHV2Farm farm, out ICNHV2SetupFarm result)
    {
        result = new SetupFarm(Card.DuplicateRecord(((FarmSource)farm).b()));
        lo.Add(result);
    }

    public void NewSetupFarm(out ICNHV2SetupFarm farm)
    {
        farm = new SetupFarm(Card.CreateRecord());
        lo.Add(farm);
    }

    public void NewSetupFarm(out ICNHV2SetupFarm farm, string suid)
    {
        farm = new SetupFarm(Card.CreateRecordWithId(suid));
        lo.Add(farm);
    }
}
