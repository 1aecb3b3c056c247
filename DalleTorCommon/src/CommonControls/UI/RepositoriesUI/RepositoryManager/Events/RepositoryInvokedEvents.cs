using Prism.Events;

namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Events
{
    /// <summary>
    /// Published by the repository manager when the user asks to save the current configuration;
    /// the edited configuration is expected back in a RepositorySaveEvent.
    /// </summary>
    public class RepositorySaveInvokedEvent : PubSubEvent
    {
    }

    /// <summary>
    /// Published by the repository manager when the user asks to save the current configuration
    /// under a new name; the edited configuration is expected back in a RepositorySaveAsEvent.
    /// </summary>
    public class RepositorySaveAsInvokedEvent : PubSubEvent
    {
    }

    /// <summary>
    /// Published by the repository manager when the user asks to rename the current
    /// configuration; the edited configuration is expected back in a RepositoryRenameEvent.
    /// </summary>
    public class RepositoryRenameInvokedEvent : PubSubEvent
    {
    }
}
