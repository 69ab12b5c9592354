namespace ModeClassLibrary
{
    /// <summary>
    /// The kinds of relayed items that Resource keeps placeholder keys for.
    /// </summary>
    public enum enumRes
    {
        UnlineFile,
        RFile,
        RCharacter,
        Dic,
        Picture
    }
}
