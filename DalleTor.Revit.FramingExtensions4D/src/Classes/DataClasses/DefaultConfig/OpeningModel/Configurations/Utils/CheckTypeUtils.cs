using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.Utils
{
    /// <summary>
    /// Writes a found member type into a saved type. No type found leaves the saved type as it
    /// was. A type that is not the saved one keeps the saved one as the original that the project
    /// lacks.
    /// </summary>
    public static class CheckTypeUtils
    {
        public static void SetType(CommonTypeInfoBase typeInfo, FamilySymbol symbol, bool isSavedType)
        {
            if (typeInfo == null || symbol == null)
            {
                return;
            }

            if (!isSavedType)
            {
                typeInfo.OriginalType = new OriginalTypeInfoNotFoundInCurrentProject(typeInfo);
            }

            typeInfo.TypeUID = symbol.UniqueId;
            typeInfo.TypeName = symbol.Name;
            typeInfo.TypeFamilyName = symbol.Family?.Name;
        }
    }
}
