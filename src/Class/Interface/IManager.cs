namespace PhoenixDLL.Class.Interface
{
    /// <summary>
    /// What the record managers have in common: each adds, updates, deletes and loads its own row.
    /// </summary>
    public interface IManager<T>
    {
        void Add();
        void Update();
        void Delete();
        T Create();
    }
}
