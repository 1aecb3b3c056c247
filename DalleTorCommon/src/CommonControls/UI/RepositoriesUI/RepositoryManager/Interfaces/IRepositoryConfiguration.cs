using System;

namespace DalleTor.CommonControls.UI.RepositoriesUI.RepositoryManager.Interfaces
{
    /// <summary>
    /// A named configuration that a RepositoryManager stores; GUID tells configurations apart.
    /// </summary>
    public interface IRepositoryConfiguration
    {
        Guid GUID { get; set; }

        string Name { get; set; }
    }
}
