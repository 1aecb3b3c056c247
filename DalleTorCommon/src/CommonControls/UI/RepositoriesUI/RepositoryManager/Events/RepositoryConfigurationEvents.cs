using Prism.Events;

namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events
{
    /// <summary>
    /// Published by the repository manager with the configuration that became current.
    /// </summary>
    public class RepositoryChangedEvent<T> : PubSubEvent<T>
    {
    }

    /// <summary>
    /// Carries the edited configuration to be stored over the saved one with the same GUID.
    /// </summary>
    public class RepositorySaveEvent<T> : PubSubEvent<T>
    {
    }

    /// <summary>
    /// Carries the edited configuration to be stored as a new one, under the name entered in the
    /// repository manager.
    /// </summary>
    public class RepositorySaveAsEvent<T> : PubSubEvent<T>
    {
    }

    /// <summary>
    /// Carries the edited configuration to be stored under the name entered in the repository
    /// manager.
    /// </summary>
    public class RepositoryRenameEvent<T> : PubSubEvent<T>
    {
    }
}
