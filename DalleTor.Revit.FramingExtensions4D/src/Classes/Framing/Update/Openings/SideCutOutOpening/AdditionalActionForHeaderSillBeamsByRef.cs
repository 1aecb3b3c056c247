/*
 * Delegate type for an extra step on an opening's header or sill beams. Its two ref parameters let
 * it reassign the elements joined at the start and at the end, so callers must pass assigned
 * variables and read them back after the call.
 */
using System.Collections.Generic;

using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.SideCutOutOpening
{
    public delegate void AdditionalActionForHeaderSillBeamsByRef(
        FrameOpening fOpening,
        List<FamilyInstance> headerSillBeams,
        StudType studType,
        bool setStartData,
        bool setEndDat,
        ref FamilyInstance joinsToOnStart,
        ref FamilyInstance joinsToOnEnd);
}
