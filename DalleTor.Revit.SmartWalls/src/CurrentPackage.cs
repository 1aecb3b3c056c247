using System.IO;
using Ac.Products;

namespace DalleTor.Revit.SmartWalls
{
    /// <summary>
    /// The package record of the add-in, read from the package file beside its assembly.
    /// </summary>
    internal static class CurrentPackage
    {
        public const string PackageFileName = "DalleTor.Revit.SmartWalls.package.xml";

        /// <summary>
        /// Null when the package file is missing.
        /// </summary>
        public static Package Package
        {
            get { return Package.Load(PackageFile); }
        }

        public static InstalledPackage InstalledPackage
        {
            get { return Package == null ? null : new InstalledPackage { PackageFile = PackageFile }; }
        }

        public static string PackageFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(CurrentPackage).Assembly.Location), PackageFileName); }
        }
    }

    internal static class CurrentComponentId
    {
        public const string Id = "5B0E7A52-3C1D-4E59-9A4B-6F2C8D1E7A30";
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

        public static InstalledComponent InstalledComponent
        {
            get { return Component?.InstalledComponent; }
        }

        /// <summary>
        /// The main button shows the update image when an update is due.
        /// </summary>
        public static void SetBitmapForMainButton(Ac.AppApi.Models.RevitRibon.DropDownButton button, bool update)
        {
            button.Image = update ? Properties.Resources.RecommendedUpdate : Properties.Resources.SmartWalls;
        }
    }

    /// <summary>
    /// The add-in loads only with its package file, and only in the host version the package is
    /// built for.
    /// </summary>
    internal static class CheckCurrentPackageAndSoftware
    {
        public static bool Check()
        {
            if (CurrentPackage.Package == null || CurrentComponent.Component == null)
            {
                Revit.Extentions.Utilities.GlobalErrorHandler.AddError("The package file " + CurrentPackage.PackageFile + " is missing or holds no Smart Walls component.");
                return false;
            }

            string hostVersion = (2000 + typeof(Autodesk.Revit.DB.Document).Assembly.GetName().Version.Major).ToString();
            if (CurrentPackage.Package.HostVersion != hostVersion)
            {
                Revit.Extentions.Utilities.GlobalErrorHandler.AddError("The package is built for Revit " + CurrentPackage.Package.HostVersion + ", not Revit " + hostVersion + ".");
                return false;
            }

            return true;
        }
    }
}
