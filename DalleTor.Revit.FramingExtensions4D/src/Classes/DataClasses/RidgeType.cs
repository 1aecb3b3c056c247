/*
 * Ridge filters numbered in order, from Any (0) to SteepedBottomOrTopRidge (6).
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    public enum RidgeType
    {
        Any = 0,
        NonSteeped,
        NonSteepedTop,
        NonSteepedBottom,
        SteepedTopRidge,
        SteepedBottomRidge,
        SteepedBottomOrTopRidge
    }
}
