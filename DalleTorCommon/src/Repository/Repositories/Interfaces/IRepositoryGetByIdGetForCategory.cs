namespace DalleTor.Repository.Repositories.Interfaces
{
    /// <summary>
    /// A repository of items by category whose items are also found by their id.
    /// </summary>
    public interface IRepositoryGetByIdGetForCategory<T> : IRepositoryGetForCategory<T>
    {
    }
}
