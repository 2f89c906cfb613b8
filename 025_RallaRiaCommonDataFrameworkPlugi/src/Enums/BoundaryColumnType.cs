namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Explicit values fix each column type's integer; keep them when reordering members.
    /// </summary>
    public enum BoundaryColumnType
    {
        Type = 0,
        NameID = 1,
        ParentNameID = 2,
        HeadlandLookupID = 3,
        SignalType = 4,

        // The names under which 026 reads the same values.
        BoundaryType = Type,
        BoundaryNameID = NameID,
        ParentBoundaryID = ParentNameID,

        // The names under which 028 writes and reads the same columns.
        BoundaryId = NameID,
        BoundaryMultipointType = ParentNameID,
        BoundaryMultipointId = HeadlandLookupID,
        BoundaryMultipointSignalType = SignalType,
        PolygonType = Type,
        HeadlandId = NameID,
        OffsetValueId = NameID,
        ParentId = ParentNameID,
        HeadlandGroupId = HeadlandLookupID,
        // The name under which 014 reads a part's name ID, the ID of its interior boundary attribute.
        IBID = NameID
    }
}
