using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

namespace DalleTor.Revit.FramingExtensions4D
{
    /// <summary>
    /// Switches of the framing commands and the caches a command keeps until it ends.
    /// </summary>
    public static class GLOBAL_SETTINGS
    {
        public static bool UseFramingDimensioningSystem { get; set; }

        /// <summary>
        /// Shows every node and tab of the configuration trees, whatever the host and material.
        /// </summary>
        public static bool OPEN_ALL_TREE { get; set; }

        /// <summary>
        /// Updates only the changed members of a frame where that is enough.
        /// </summary>
        public static bool UseShortUpdateWerePossible { get; set; }

        public static bool TEMPORARY_FIND_TYPES_BY_ID { get; set; }

        public static bool TRY_TO_REFRESH_AFTER_ASSIGNING_CURVE { get; set; } = true;

        public static bool ENABLE_PARAMETER_CACHE { get; set; }

        public static bool OPTIMIZATION_DISABLE_REFRESH { get; set; }

        public static bool OPTIMIZATION_DISABLE_SET_EXTENDED { get; set; }

        public static bool OPTIMIZATION_DISABLE_DISSALLOW_JOINS { get; set; }

        public static bool OPTIMIZATION_DISABLE_CENTER_PARAMETRS { get; set; }

        public static bool OPTIMIZATION_DISABLE_SECTION_ROTATION_PARAMETER { get; set; }

        /// <summary>
        /// The member types of the document, by material.
        /// </summary>
        public static BeamTypesCahce GlobalBeamsCache { get; set; }

        /// <summary>
        /// The details cache of the command.
        /// </summary>
        public static object GlobalDetailsStatic { get; set; }

        /// <summary>
        /// The document of the running command.
        /// </summary>
        public static Document StaticDocument { get; private set; }

        public static void SetStaticDocument(Document doc)
        {
            StaticDocument = doc;
        }

        /// <summary>
        /// Determines if GlobalBeamsCache holds any member type; when it holds none, the user is
        /// told so if showWarning is set.
        /// </summary>
        public static bool IsAnyBeamPresent(bool showWarning)
        {
            bool any = GlobalBeamsCache?.TypeUniqueIdToSymbolDataMapp.Values.Any(x => x.Count > 0) == true;

            if (!any && showWarning)
            {
                TaskDialog.Show(
                    Localization.GetString("globalCaptionWarning"),
                    Localization.GetString("msgNoFramingTypesLoaded"));
            }

            return any;
        }
    }
}
