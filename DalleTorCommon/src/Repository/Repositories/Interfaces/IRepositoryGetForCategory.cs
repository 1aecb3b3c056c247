using System.Collections.Generic;

namespace DalleTor.Repository.Repositories.Interfaces
{
    /// <summary>
    /// Gives the items that belong to a category, by the category's id (-1 for none).
    /// </summary>
    public interface IRepositoryGetForCategory<T>
    {
        IEnumerable<T> GetForCatagory(long categoryId);
    }
}
