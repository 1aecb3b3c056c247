using System.Collections.Generic;

namespace DalleTor.Repository.Repositories.Interfaces
{
    /// <summary>
    /// Gives the items that are available now; the list may be empty.
    /// </summary>
    public interface IGetRepositoryWithMaybe<T>
    {
        List<T> Get();
    }
}
