namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.ViewModels
{
    /// <summary>
    /// One entry of a repository manager's list of configurations.
    /// </summary>
    public class RepositoryItem<T>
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
