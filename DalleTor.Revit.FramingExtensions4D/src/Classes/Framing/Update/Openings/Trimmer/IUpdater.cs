/*
 * Single-method contract for any updater that runs through a parameterless Update call.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.SideCutOutOpening;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.Trimmer
{
    public interface IUpdater
    {
        void Update();
    }
}
