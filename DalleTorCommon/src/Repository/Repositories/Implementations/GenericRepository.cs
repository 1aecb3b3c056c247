using System.Collections.Generic;
using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels;
using DalleTor.Repository.Configuration;

namespace DalleTor.Repository.Repositories.Implementations
{
    /// <summary>
    /// The configurations of one kind; a repository that keeps them somewhere writes them in Save.
    /// </summary>
    public class GenericRepository<T> where T : class, IXmlConfiguration
    {
        public List<RepositoryItem<T>> Configurations { get; protected set; } = new List<RepositoryItem<T>>();

        public virtual void Save()
        {
        }
    }
}
