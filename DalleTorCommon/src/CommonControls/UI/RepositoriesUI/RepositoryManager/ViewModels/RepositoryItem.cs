using DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces;

namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    /// <summary>
    /// One entry of a repository manager's list of configurations.
    /// </summary>
    public class RepositoryItem<T> where T : IRepositoryConfiguration
    {
        /// <summary>
        /// Gets the configuration
        /// </summary>
        public T Item { get; }

        public RepositoryItem(T item)
        {
            Item = item;
        }
    }
}
