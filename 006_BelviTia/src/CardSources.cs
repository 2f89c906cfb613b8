using System;
using BelviTia;

/// <summary>
/// A farm of a card as its readers see it, over its farm setup file: its name, grower and fields.
/// </summary>
internal class FarmSource : ICNHV2Farm
{
    protected FarmSetupFile File;
    protected FieldList Fields;
    protected PropertyBag Properties = new PropertyBag();

    /// <summary>
    /// Fields are read lazily, so the file must stay usable after construction.
    /// </summary>
    public FarmSource(FarmSetupFile file)
    {
        File = file;
    }

    public FarmSetupFile b()
    {
        return File;
    }

    /// <summary>
    /// Read on every access, not cached.
    /// </summary>
    public string Name => File.Save().GetFarmName();

    public string SUID => File.Save().GetIdString();

    public ICNHV2FieldColl FieldCollection
    {
        get
        {
            // Built on first access and then cached. Records added to the file later do not show
            // here.
            if (Fields == null)
            {
                Fields = new FieldList();
                int count = File.GetRecordType();
                for (int i = 0; i < count; i++)
                {
                    Fields.c(new FieldRecord(File.GetRecord(i), this));
                }
            }
            return Fields;
        }
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    public string GrowerName => File.Save().Stamp();

    public string GrowerSUID => File.Save().MarkDeleted();

    public object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type)
    {
        // No additional interface is offered for any type.
        return null;
    }
}

internal class FarmList : DataCollectionBase<ICNHV2Farm>, ICNHV2FarmColl
{
    public bool IsFarmInColl(ref string SUID, ref ICNHV2Farm foundObj)
    {
        // A lambda cannot capture a ref parameter, so the SUID is copied to a local first.
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }
}

internal class FieldList : DataCollectionBase<ICNHV2Field>, ICNHV2FieldColl
{
    public bool IsFieldInColl(ref string SUID, ref ICNHV2Field foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }
}

internal class GrowerList : DataCollectionBase<ICNHV2Grower>, ICNHV2GrowerColl
{
    public bool IsGrowerInColl(ref string SUID, ref ICNHV2Grower foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }
}

/// <summary>
/// An operator, tag or marker of a card as its readers see it: the record's id and name.
/// </summary>
internal class NamedSource : ICNHV2Operator, ICNHV2Tag, ICNHV2Marker
{
    protected V2Record Record;
    protected PropertyBag Properties = new PropertyBag();

    public NamedSource(V2Record record)
    {
        Record = record;
    }

    public V2Record b()
    {
        return Record;
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    /// <summary>
    /// Markers give GetName2 and every other record GetName.
    /// </summary>
    public string Name => Record is MarkerRecord marker ? marker.GetName2() : Record.GetName();

    public string SUID => Record.GetIdString();

    /// <summary>
    /// Always false for anything that is not a marker.
    /// </summary>
    public bool IsLatched => Record is MarkerRecord marker && marker.MarkDeleted();
}

internal class NamedList : DataCollectionBase<NamedSource>, ICNHV2OperatorColl, ICNHV2TagColl, ICNHV2MarkerColl
{
    /// <summary>
    /// One list serves as the operator, tag and marker collection, so each indexer and Entry
    /// returns the same NamedSource.
    /// </summary>
    ICNHV2Operator ICNHV2OperatorColl.this[int Index] => this[Index];
    ICNHV2Operator ICNHV2OperatorColl.Entry(int index) => Entry(index);
    ICNHV2Tag ICNHV2TagColl.this[int Index] => this[Index];
    ICNHV2Tag ICNHV2TagColl.get_Entry(int Index) => Entry(Index);
    ICNHV2Marker ICNHV2MarkerColl.this[int index] => this[index];
    ICNHV2Marker ICNHV2MarkerColl.Entry(int index) => Entry(index);

    /// <summary>
    /// SUID is not ref here, so the lambda can capture it directly.
    /// </summary>
    protected bool Find<TFound>(string SUID, ref TFound foundObj) where TFound : class
    {
        NamedSource found = null;
        if (Find(x => x.SUID == SUID, ref found))
        {
            // A SUID match returns true even if the item is not a TFound, in which case foundObj
            // is set to null.
            foundObj = found as TFound;
            return true;
        }
        return false;
    }

    public bool IsOperatorInColl(ref string SUID, ref ICNHV2Operator foundObj) => Find(SUID, ref foundObj);

    public bool IsTagInColl(ref string SUID, ref ICNHV2Tag foundObj) => Find(SUID, ref foundObj);

    public bool IsMarkerInColl(ref string SUID, ref ICNHV2Marker foundObj) => Find(SUID, ref foundObj);
}

/// <summary>
/// A product of a card as its readers see it, over its product record (title, form, usage); the
/// record holds nothing else, so the other values are 0, empty or false.
/// </summary>
internal class ProductSource : ICNHV2Product
{
    protected ProductEnums Record;

    public ProductSource(ProductEnums record)
    {
        Record = record;
    }

    public ProductEnums b()
    {
        return Record;
    }

    public string SUID => Record.GetIdString();
    public string Name => Record.GetTitle();
    /// <summary>
    /// The record's form and usage values are cast to the enums as they stand.
    /// </summary>
    public CNHV2ProductForm Form => (CNHV2ProductForm)Record.GetForm();
    public CNHV2ProductUsage Usage => (CNHV2ProductUsage)Record.GetUsage();
    public int CropID => 0;
    public string EPANumber => string.Empty;
    public string Manufacturer => string.Empty;
    public bool IsMix => false;
    public bool IsFormula => false;
    public bool IsRestricted => false;
    public bool IsNotificationRequired => false;
    public double RequiredBufferDistance => 0;
    public double MaximumWindSpeed => 0;
    public double ProductDensity => 0;
    public double SeedPlantDensity => 0;
    public double PackageSize => 0;
    public double DefaultApplicationRate => 0;
    public double MinimumApplicationRate => 0;
    public double MaximumApplicationRate => 0;
    public double MixTotalAmount => 0;
    /// <summary>
    /// A new empty list on every access.
    /// </summary>
    public ICNHV2ProductCompColl ProductMixComponentCollection => new ProductCompList();
}

internal class ProductList : DataCollectionBase<ICNHV2Product>, ICNHV2ProductColl
{
    public bool IsProductInColl(ref string SUID, ref ICNHV2Product foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }
}

/// <summary>The mix components of a product (the product records hold none).</summary>
internal class ProductCompList : DataCollectionBase<ICNHV2ProductComp>, ICNHV2ProductCompColl
{
}
