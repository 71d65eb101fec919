namespace PhoenixDLL.GUI.Seekers.Root
{
    /// <summary>
    /// Mode de recherche: "Commence par" ou "Contient".
    /// </summary>
    public enum SearchOption
    {
        BeginsWith,
        Contains
    }
}
