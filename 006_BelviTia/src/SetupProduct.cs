using System.Collections;
using BelviTia;

/// <summary>
/// Setup wrapper over a product record. The record holds the name (title), form and usage; the
/// other values are kept on the wrapper only and are not written to the card.
/// </summary>
internal class SetupProduct : ICNHV2SetupProduct
{
    protected ProductEnums Native;

    public SetupProduct(ProductEnums native)
    {
        Native = native;
    }

    public string SUID => Native.GetIdString();

    public string Name
    {
        get { return Native.GetTitle(); }
        set { Native.SetTitle(value); }
    }

    public CNHV2ProductForm Form
    {
        get { return (CNHV2ProductForm)Native.GetForm(); }
        set { Native.SetForm((ProductEnums.V2_ProductForm)value); }
    }

    public CNHV2ProductUsage Usage
    {
        get { return (CNHV2ProductUsage)Native.GetUsage(); }
        set { Native.SetUsage((ProductEnums.V2_ProductUsage)value); }
    }

    public int CropID { get; set; }
    public string EPANumber { get; set; } = string.Empty;
    public string Manufacturer { get; set; } = string.Empty;
    public bool IsMix { get; set; }
    public bool IsFormula { get; set; }
    public bool IsRestricted { get; set; }
    public bool IsNotificationRequired { get; set; }
    public double RequiredBufferDistance { get; set; }
    public double MaximumWindSpeed { get; set; }
    public double ProductDensity { get; set; }
    public double SeedPlantDensity { get; set; }
    public double PackageSize { get; set; }
    public double DefaultApplicationRate { get; set; }
    public double MinimumApplicationRate { get; set; }
    public double MaximumApplicationRate { get; set; }
    public double MixTotalAmount { get; set; }
    public ICNHV2SetupProductCompColl ProductMixComponentCollection { get; } = new SetupProductCompList();
}

/// <summary>The mix components of a setup product (kept on the wrapper).</summary>
internal class SetupProductCompList : DataCollectionBase<ICNHV2SetupProductComp>, ICNHV2SetupProductCompColl
{
    public ICNHV2SetupProductComp AddComponent(ICNHV2SetupProduct product, double amount)
    {
        SetupProductComp component = new SetupProductComp(product.SUID) { Amount = amount };
        lo.Add(component);
        return component;
    }

    public void RemoveAll()
    {
        lo.Clear();
    }
}

/// <summary>One component of a mix: the component product's SUID and its amount.</summary>
internal class SetupProductComp : ICNHV2SetupProductComp
{
    public SetupProductComp(string suid)
    {
        SUID = suid;
    }

    public string SUID { get; }

    public double Amount { get; set; }
}

/// <summary>
/// The products of a setup card (its product setup file), found by SUID or by name.
/// </summary>
internal class SetupProductCollection : DataCollectionBase<ICNHV2SetupProduct>, ICNHV2SetupProductColl, IEnumerable
{
    protected ProductSetupFile Factory;

    public void SetFactory(ProductSetupFile factory)
    {
        Factory = factory;
        lo.Clear();
        for (int i = 0; factory != null && i < factory.GetRecordCount(); i++)
        {
            lo.Add(new SetupProduct(factory.GetProductAt(i)));
        }
    }

    public bool IsProductInColl(ref string SUID, ref ICNHV2SetupProduct foundObj)
    {
        string suid = SUID;
        return Find(x => x.SUID == suid, ref foundObj);
    }

    public bool IsProductInColl(string Name, ref ICNHV2SetupProduct foundObj)
    {
        return Find(x => x.Name == Name, ref foundObj);
    }

    public void NewSetupProduct(out ICNHV2SetupProduct product)
    {
        product = new SetupProduct(Factory.GetRecordType());
        lo.Add(product);
    }

    public void NewSetupProduct(out ICNHV2SetupProduct product, string suid)
    {
        product = new SetupProduct(Factory.CreateProductWithId(suid));
        lo.Add(product);
    }

    public void AddProduct(ICNHV2Product product, out ICNHV2SetupProduct result)
    {
        result = new SetupProduct(Factory.AddProduct(((ProductSource)product).b(), false));
        lo.Add(result);
    }
}
