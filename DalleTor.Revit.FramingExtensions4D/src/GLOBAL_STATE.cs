using System;
using Ac.Mui;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using DalleTor.Revit.FramingExtensions4D.Config;

namespace DalleTor.Revit.FramingExtensions4D
{
    /// <summary>
    /// Which tool the framing library serves in this session: the host it frames and the
    /// material of its members. The tool sets these when it starts.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static bool SMART_WALLS { get; set; }

        public static FRAME_HOST_TYPE_ENUM FRAME_HOST_TYPE { get; set; } = FRAME_HOST_TYPE_ENUM.WALL;

        /// <summary>
        /// Members are steel; with neither this nor IS_CONCRETE_TOOL they are wood.
        /// </summary>
        public static bool IS_STEEL_TOOL { get; set; }

        public static bool IS_CONCRETE_TOOL { get; set; }

        public static bool IsRalvolixTool { get; set; }

        /// <summary>
        /// Library folders and their pictures are laid out as from the 2020 versions on.
        /// </summary>
        public static bool IS_NEW_2020_LIBRARY_SYSTEM { get; set; } = true;

        /// <summary>
        /// Called when an assembly is created during the command; cleared when the command ends.
        /// </summary>
        public static Action CreateAssemblyCalback { get; set; }

        /// <summary>
        /// Cache of parameter values of the command; dropped when the command ends.
        /// </summary>
        public static IElementCachedParameters ParameterPersistor { get; set; }

        public static bool IsSteelTool()
        {
            return IS_STEEL_TOOL;
        }

        public static bool IsConcreteTool()
        {
            return IS_CONCRETE_TOOL;
        }

        public static bool IsWoodTool()
        {
            return !IS_STEEL_TOOL && !IS_CONCRETE_TOOL;
        }

        public static bool IsWall()
        {
            return FRAME_HOST_TYPE == FRAME_HOST_TYPE_ENUM.WALL;
        }

        public static bool IsFloor()
        {
            return FRAME_HOST_TYPE == FRAME_HOST_TYPE_ENUM.FLOOR;
        }

        public static bool IsRoof()
        {
            return FRAME_HOST_TYPE == FRAME_HOST_TYPE_ENUM.ROOF;
        }

        public static bool IsFloorRoof()
        {
            return IsFloor() || IsRoof();
        }

        public static bool IsWoodWall()
        {
            return IsWall() && IsWoodTool();
        }

        public static bool IsWoodFloor()
        {
            return IsFloor() && IsWoodTool();
        }

        public static bool IsNew2020LibrarySystem()
        {
            return IS_NEW_2020_LIBRARY_SYSTEM;
        }

        public static bool IsNew2020LibrarySystemImages()
        {
            return IS_NEW_2020_LIBRARY_SYSTEM;
        }

        /// <summary>
        /// The host's name as folder and file names use it: "Wall", "Floor" or "Roof".
        /// </summary>
        public static string GetToolFrameHostString()
        {
            switch (FRAME_HOST_TYPE)
            {
                case FRAME_HOST_TYPE_ENUM.FLOOR:
                    return "Floor";
                case FRAME_HOST_TYPE_ENUM.ROOF:
                    return "Roof";
                default:
                    return "Wall";
            }
        }

        /// <summary>
        /// The host's name as captions show it, in the current language.
        /// </summary>
        public static string GetFrameHostString()
        {
            var host = GetToolFrameHostString();
            return Localization.GetString("globalCaption" + host);
        }

        public static void ResetParameterPersistor()
        {
            ParameterPersistor = null;
        }
    }
}
