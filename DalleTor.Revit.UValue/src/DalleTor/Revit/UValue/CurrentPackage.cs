using System.IO;
using Ac.Products;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.UValue
{
    /// <summary>
    /// The package record of the add-in, read from the package file beside its assembly.
    /// </summary>
    internal static class CurrentPackage
    {
        public const string PackageFileName = "DalleTor.Revit.UValue.package.xml";

        /// <summary>
        /// Null when the package file is missing.
        /// </summary>
        public static Package Package
        {
            get { return Package.Load(PackageFile); }
        }

        public static string PackageFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(CurrentPackage).Assembly.Location), PackageFileName); }
        }
    }

    internal static class CurrentComponentId
    {
        public const string Id = "0246EF15-58F5-45F8-AE88-CC86FFE83004";
    }

    internal static class CurrentComponent
    {
        /// <summary>
        /// This add-in's component of the package.
        /// </summary>
        public static Component Component
        {
            get { return CurrentPackage.Package?.Components.Find(c => c.Definition.Id == CurrentComponentId.Id); }
        }

        /// <summary>
        /// The installed component; a relative library location is taken from the package file's
        /// folder.
        /// </summary>
        public static InstalledComponent InstalledComponent
        {
            get
            {
                InstalledComponent installedComponent = Component?.InstalledComponent;
                if (installedComponent != null)
                    installedComponent.LibraryLocation = Path.Combine(Path.GetDirectoryName(CurrentPackage.PackageFile), installedComponent.LibraryLocation);
                return installedComponent;
            }
        }

        public static string ProgramDataFolder
        {
            get { return ConfigAppDomain.GetComponentProgramDataForlder(); }
        }
    }
}
