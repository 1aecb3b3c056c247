using System;

namespace DalleTor.Revit.NetworkLicense.Classes
{
    public static class LicenseTypeManager
    {
        public enum LicenseType
        {
            Undefined,
            UserLicense,
            AdminLicense,
        }

        /// <summary>
        /// The licence type the package names; Undefined for a name it does not know.
        /// </summary>
        public static LicenseType GetLicenseType(string licenseType)
        {
            return Enum.TryParse(licenseType, out LicenseType type) ? type : LicenseType.Undefined;
        }
    }
}
