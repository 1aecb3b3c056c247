/*
 * One fixture instance is shared by every test class in the collection named below, so the
 * temporary folder and app-domain slots are set once for them all and removed after the last one.
 */
using System;
using System.IO;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Utilities
{
    /// <summary>
    /// Points the per-user folder (Mono reads XDG_CONFIG_HOME) at a temp folder and sets the
    /// product and subproduct slots; the folder is removed afterwards.
    /// </summary>
    public class UserFolderFixture : IDisposable
    {
        public const string Product = "Product013";
        public const string SubProduct = "Sub013";

        /// <summary>
        /// Read when the fixture is built, before the constructor changes the variable, so Dispose
        /// can put it back.
        /// </summary>
        private readonly string _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        /// <summary>
        /// A new GUID per run keeps the folder apart from other runs.
        /// </summary>
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "DalleTor.Tests.013." + Guid.NewGuid().ToString("N"));

        public UserFolderFixture()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
            ConfigAppDomain.InitAppDomain("en", Product, SubProduct, "");
            ConfigAppDomain.SetValue("ApplicationData_SubProductC56_HACK", null);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition(Name)]
    public class UserFolderCollection : ICollectionFixture<UserFolderFixture>
    {
        public const string Name = "Utilities user folder and app domain";
    }
}
