namespace AGE
{
    /// <summary>
    /// Not partial and declares no members, so it holds no settings.
    /// </summary>
    public class ADim_Style
    {
    }
}
