using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection.FrameHost
{
    /// <summary>
    /// Lets the members that a frame of a host lists be picked.
    /// </summary>
    public class FrameHostStudSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is FamilyInstance && FramedHostObjectSelectionManager.GetHostAndFrames(elem.Document, elem) != null;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>
    /// Lets the hosts that hold frames be picked.
    /// </summary>
    public class FramedHostSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return TotalFrame.GetFrames(elem).Count > 0;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
