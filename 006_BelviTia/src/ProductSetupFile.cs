/*
 * Wraps a product setup data file of ProductEnums records, with indexed and name lookup and
 * methods that append records after loading. Its save step lets each product update itself.
 */
using System;

using BelviTia;

internal class ProductSetupFile : DataFile
{
    public ProductSetupFile(string path, bool readOnly) : base(path, readOnly)
    {
        RecordType = V2Record.V2RecTypes.ProductSetup;
    }

    public ProductSetupFile(string path)
    {
        FilePath = path;
        IsReadOnly = false;
        IsLoaded = true;
        RecordType = V2Record.V2RecTypes.ProductSetup;
    }

    public override DataFile Duplicate(string directory, bool overwrite = true)
    {
        ProductSetupFile d = new ProductSetupFile(System.IO.Path.Combine(directory, this.GetFileName()));
        d.CopyRecordsFrom(this);

        return d;
    }

    public override int EstimatedRecordSize()
    {
        return 128;
    }

    public ProductEnums GetProductAt(int index)
    {
        return (ProductEnums)this.GetRecord(index);
    }

    public ProductEnums GetProductById(string name)
    {
        return (ProductEnums)this.FindRecordByName(name);
    }

    /// <summary>
    /// Throws on a read-only file. It returns the stored instance, which is a copy unless noCopy is
    /// true.
    /// </summary>
    public ProductEnums AddProduct(ProductEnums record, bool noCopy)
    {
        if (IsReadOnly)
            throw new CardException(4002);

        ProductEnums r = record;
        if (!noCopy)
            r = (ProductEnums)record.Duplicate();

        if (!IsLoaded)
            Load();

        Records.Add(r);

        return r;
    }

    /// <summary>
    /// Appends a placeholder product with a generated SUID, or returns null on a read-only file.
    /// </summary>
    public ProductEnums GetRecordType()
    {
        if (IsReadOnly)
            return null;


        ProductEnums x = new ProductEnums(V2_SUID.GenerateSUID(), "DUMMY");

        if (!IsLoaded)
            Load();

        Records.Add(x);

        return x;
    }

    /// <summary>
    /// Unlike CreateGrowerWithId, this method checks the id before the read-only check, so a bad id
    /// throws even on a read-only file. The exception names the parameter "attribute".
    /// </summary>
    public ProductEnums CreateProductWithId(string id)
    {
        if (V2_SUID.IsSUIDValid(id) == false || id.Trim().Length != 8)
            throw new System.ArgumentException("ID must be 8 characters long", "attribute");

        if (IsReadOnly)
            return null;

        ProductEnums p = new ProductEnums(id, "");

        if (!IsLoaded)
            Load();

        Records.Add(p);

        return p;
    }


    // Overrides for product record

    protected override void UpdateRecordsForSave()
    {
        // Calls UpdateForSave on every non-null product, walking the full record count through
        // GetProductAt.
        int prods = this.GetRecordCount();
        for (int i = 0; i < prods; i++)
        {
            ProductEnums temp = this.GetProductAt(i);
            if (temp != null)
                temp.UpdateForSave();
        }
    }
}
