/*
 * Contract for creating or updating top cripples, given whether a header frame already exists.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Trimmer;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Cripples.Top
{
    public interface ITopCrippleUpdater
    {
        void CreateUpdateTopCripples(bool headerFrameExists);
    }
}
