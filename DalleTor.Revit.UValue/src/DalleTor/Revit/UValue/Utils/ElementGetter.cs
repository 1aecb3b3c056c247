using Autodesk.Revit.DB;

namespace DalleTor.Revit.UValue.Utils
{
    public static class ElementGetter
    {
        /// <summary>
        /// Whether the element still qualifies (okType) and its type, or the element itself when it
        /// is a type, is a basic wall type: curtain and stacked walls have no layers of their own.
        /// </summary>
        public static bool CheckForValidType(Element element, bool okType)
        {
            WallType type = element as WallType ?? (element as Wall)?.WallType;
            return okType && type != null && type.Kind == WallKind.Basic;
        }
    }
}
