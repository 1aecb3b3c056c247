/*
 * Supplies top cripple insert line data; the end point is passed by ref, so the call may replace
 * it.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Top
{
    public interface ITopCrippleInsertLineProvider
    {
        CrippleInsertLineData GetTopCrippleInsertLineData(ref XYZ end);
    }
}
