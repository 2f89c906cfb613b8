using BelviTia;

/// <summary>
/// How FileSearch matches names: letter case (c and Casing are the same setting) and whether
/// sub-folders are searched too.
/// </summary>
internal class SearchOptions
{
    public MatchCasing c = MatchCasing.PlatformDefault;

    public bool Recursive;

    public MatchCasing Casing
    {
        get { return c; }
        set { c = value; }
    }
}
