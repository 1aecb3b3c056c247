namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.DataRepositories
{
    /// <summary>
    /// Keeps an item, replacing the one saved before under the same key.
    /// </summary>
    public interface ISaveRepository<T>
    {
        void Save(T item);
    }
}
