using DalleTor.GeometryAnalyzer.ValueObjects;

using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.SmartWalls.Classes.Profile.Interfaces
{
 public interface IWallProfile
 {
  /// <summary>
  /// Normal of the wall face that the profile lies on.
  /// </summary>
  XYZ Normal { get; set; }
  ProfileByVectors ProfileByVectors { get; set; }
  /// <summary>
  /// This profile is modified by startpoints and endpoint parameters to provide the correct trimmed profile.
  /// </summary>
  Curve ProfileCurve { get; set; }
  /// <summary>
  /// This is not mandatory, but contains the location line instead of external (or internal) profile.
  /// </summary>
  Curve ProfileCurveByLocationLineParam { get; set; }
  /// <summary>
  /// The internal and external face curves; ProfileCurve is taken from one of them.
  /// </summary>
  Curve ProfileCurveInternal { get; set; }
  Curve ProfileCurveExternal { get; set; }

 }
}
