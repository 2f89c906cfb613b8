using BelviTia;

/// <summary>
/// One product of a variety zone chart: its 8-byte id and 18-byte description.
/// </summary>
internal class ProductEntry
{
    public string sProdID;
    public string sProdDesc;

    public ProductEntry(string id, string description)
    {
        sProdID = id;
        sProdDesc = description;
    }
}
