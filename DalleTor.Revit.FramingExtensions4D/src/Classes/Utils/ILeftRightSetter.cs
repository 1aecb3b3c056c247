/*
 * For a current and a next profile segment, sets left-right data on one from the other, depending
 * on which of them is perpendicular.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Profile;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public interface ILeftRightSetter
    {
        void CurrentIsPerpendicularSetNext<T>(T current, T next)
            where T : ProfileSegment;

        void NextIsPerpendicularSetCurrent<T>(T current, T next)
            where T : ProfileSegment;
    }
}
