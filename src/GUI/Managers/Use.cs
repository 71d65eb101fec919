namespace PhoenixDLL.GUI.Managers
{
    /// <summary>
    /// Ce que fait le bouton OK d'un dialogue de gestion.
    /// </summary>
    public enum Use
    {
        Add,
        Delete
    }
}
