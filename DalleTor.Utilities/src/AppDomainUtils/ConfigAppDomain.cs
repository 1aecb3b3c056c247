/*
 * Holds process-wide settings as named string slots on the current AppDomain, written with SetData
 * and read back with GetData, so any code loaded into that AppDomain shares them. GetValue returns
 * the caller's default when a slot is unset or the read throws, and SetValue swallows failures, so
 * the wrappers here return defaults rather than throw. InitAppDomain stores the language, help
 * URL, product and subproduct; ApplicationData reads the product and subproduct to build its
 * folders. The subproduct slot also drives the CLT and documentation checks.
 */
using Ac.Gui.Controls;
using Ac.Products;
using DalleTor.ProgressBar;
using System;
using System.Collections.Generic;

namespace DalleTor.Utilities.AppDomainUtils
{
    /// <summary>
    /// Apart from the three key-name fields, all state lives in the AppDomain slots, not in this
    /// class.
    /// </summary>
    public class ConfigAppDomain
    {
        /// <summary>
        /// Slot names used by the language and dock vendor accessors below. They are public,
        /// non-readonly statics, so reassigning one makes later reads and writes use a different
        /// slot.
        /// </summary>
        public static string DesiredLanguageDomainKey        = "SmartDockDesiredLanguage";
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";
        public static string SmartDockVendorDomainKey        = "SmartDockVendorDomainValue";

        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            // Reads the LibraryPathFull slot, which is distinct from the LibraryPath slot that
            // SetComponentLibaryPath writes.
            return GetValue("PelreLiaRevitBidExtentionsC56.LibraryPathFull", "").ToString();
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsC56.LibraryPath", path);
            }
            catch
            {
            }
        }
        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.LibraryPath", "").ToString();
        }

        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("DalleTor.Domain.LibraryPath", path);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns an empty string both when the slot is unset and when the read fails.
        /// </summary>
        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("DalleTor.Domain.LibraryPath", "").ToString();

            }
            catch
            {
            }
            return "";
        }

        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "").ToString();

            }
            catch
            {
            }
            return "";
        }


        /// <summary>
        /// Sets code value in current app domain
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the stored object's ToString, so non-string data placed under code comes back in
        /// its string form. An unset slot or any exception gives defaulValue.
        /// </summary>
        public static string GetValue(string code, string defaulValue)
        {
            try
            {
                object data = AppDomain.CurrentDomain.GetData(code);
                if (data != null)
                    return data.ToString();
                else
                    return defaulValue;
            }
            catch
            {
            }
            return defaulValue;
        }

        /// <summary>
        /// True when either subproduct slot holds exactly DOCUMENTATION. The comparison is ordinal
        /// and case-sensitive, and unset slots read as empty.
        /// </summary>
        public static bool IsSmartDocumentation()
        {
            if (ConfigAppDomain.GetValue("ApplicationData_SubProductC56", "") == "DOCUMENTATION")
                return true;

            if (ConfigAppDomain.GetValue("ApplicationData_SubProductC56CLT", "") == "DOCUMENTATION")
                return true;

            return false;
        }
        /// <summary>
        /// Checks only the main subproduct slot, for CLT or OAK, with the same exact-match rule.
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            if (ConfigAppDomain.GetValue("ApplicationData_SubProductC56", "") == "CLT")
                return true;

            if (ConfigAppDomain.GetValue("ApplicationData_SubProductC56", "") == "OAK")
                return true;

            return false;
        }

        /// <summary>
        /// ApplicationData.GetFileName calls this to switch to the StaticFolder subproduct key.
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            if (IsWoodFramingClt())
                return true;

            if (IsSmartDocumentation())
                return true;

            return false;
        }


        /// <summary>
        /// Stores the four values and resets the active function to empty. All steps share one try,
        /// so if hiding the progress cancel button throws, the active-function reset is skipped
        /// without notice.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductC56, string ApplicationData_SubProductC56, string HelpURL)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsC56.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsC56.HelpURL", HelpURL);

                SetValue("ApplicationData_ProductC56", ApplicationData_ProductC56);
                SetValue("ApplicationData_SubProductC56", ApplicationData_SubProductC56);
                Progress.HideCancelButton();
                SetValue("PelreLiaRevitBidExtentionsC56.ActiveFunction", "");

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The display name is set after the base initialization even if any of its steps failed.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductC56, string ApplicationData_SubProductC56, string HelpURL, string ComponentDisplayName)
        {
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductC56, ApplicationData_SubProductC56, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            SetValue("PelreLiaRevitBidExtentionsC56.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {
            SetValue("PelreLiaRevitBidExtentionsC56.ComponentName", componentName);
        }
        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.ComponentDisplayName", "").ToString();
        }

        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsC56.ActiveFunction", value);
        }
        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.ActiveFunction", "").ToString();
        }
        public static string GetComponentName()
        {
            // Unlike the other getters, this falls back to tools4revit when no component name has
            // been stored.
            return GetValue("PelreLiaRevitBidExtentionsC56.ComponentName", "tools4revit").ToString();
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsC56.DisplayVersion", displayVersion);
        }
        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.DisplayVersion", "").ToString();
        }

        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsC56.ProgramDataForlder", programDataForlder);
        }
        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.ProgramDataForlder", "").ToString();
        }
        /// <summary>
        /// Opens the help URL only when one is stored; an empty slot does nothing, and launcher
        /// failures are swallowed.
        /// </summary>
        public static void ShowHelp()
        {
            try
            {
                string url = GetHelpUrl();
                if (!string.IsNullOrEmpty(url))
                {
                    HttpLinkLauncher.OpenLink(url);
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsC56.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch
            {
            }
        }
        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Finds the parameter whose Key is AppGuid and reads the slot named by its value plus
        /// HelpUrl, so an AppGuid value G reads the slot GHelpUrl. A missing parameter, a blank
        /// value, a blank URL or any exception, including Parameters not being a
        /// List&lt;Parameter&gt;, returns an empty string.
        /// </summary>
        public static string GetHelpAdress(Component component)
        {
            try
            {
                Parameter appGuid = ((List<Parameter>)component.Parameters).Find((Parameter x) => x.Key == "AppGuid");
                if (appGuid != null && !string.IsNullOrWhiteSpace(appGuid.Value))
                {
                    string url = GetValue(appGuid.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(url))
                    {
                        return url;
                    }
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Null, empty or whitespace input stores en, so this setter never leaves the slot blank.
        /// </summary>
        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }

            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }

        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        public static string GetPanelNameBySmartDock()
        {
            // Falls back to TOOLS 4 BIM when no panel name is stored.
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }

        public static void SetProductBrand(string productBrand)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsC56.ProductBrand", productBrand);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the string None when no brand is stored or the read fails.
        /// </summary>
        public static string GetProductBrand()
        {
            try
            {
                return GetValue("PelreLiaRevitBidExtentionsC56.ProductBrand", "None");
            }
            catch
            {
            }
            return "None";
        }
    }
}
