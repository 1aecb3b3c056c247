/*
 * Contract for mitering a list of segments of any ProfileSegment subtype, with a flag that allows
 * rotating by slope as a fallback.
 */
using System.Collections.Generic;

using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public interface IPlatesMiter
    {
        void Miter<T>(
            List<T> segments,
            bool fallbackRotateBySlope)
            where T : ProfileSegment;
    }
}
