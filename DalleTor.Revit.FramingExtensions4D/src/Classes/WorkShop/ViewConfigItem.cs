using DalleTor.ElementUtils;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Revit.FramingExtensions4D.Resources.ML;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
    public class ViewConfigItem
    {
        /// <summary>
        /// Returns true when the view is null, the prefix plus name is blank, or an exception
        /// escapes; false when the view ends up with a name other than the one tried last.
        /// </summary>
        public bool SetViewName(View view, string name, string viewNamePrefix = "",
                                bool tryToSetOtherNameIfFailedToSetPassedOne = false,
                                bool addErrorsToLog = true)
        {
            try
            {
                if (view != null && !string.IsNullOrWhiteSpace(viewNamePrefix + name))
                {
                    var viewNameToSet = name;

                    if(tryToSetOtherNameIfFailedToSetPassedOne)
                    {
                        // Tries the name, then name1 to name4, each with the prefix; stops at the
                        // first call that doesn't throw.
                        for(int i = 1; i <= 5; i++)
                        {
                            try
                            {
                                view.SetViewName(viewNamePrefix + viewNameToSet);

                                break;
                            }
                            catch
                            {
                                viewNameToSet = name + i.ToString();
                            }

                        }
                    }
                    else
                    {
                        // A name the view refuses is left to the report below.
                        try
                        {
                            view.SetViewName(viewNamePrefix + name);
                        }
                        catch
                        {
                        }
                    }

                    /// failed to set view name report
                    if (view.GetViewName() != viewNamePrefix + viewNameToSet)
                    {
                        if (addErrorsToLog)
                        {
                            AssemblyErrorLoger.Log(ReportItemType.SettingAssemblyViewNameFailed,
                                view, string.Format(SmartAssembliesML.GetString(SmartAssemblies.warnSettingAssemblyViewNameFailed),
                                viewNamePrefix + name));
                        }

                        return false;
                    }
                }
            }
            catch { }

            return true;
        }
    }
}
