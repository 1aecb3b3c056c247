/*
 * Settable shape of a joined wall profile: source profiles, combined outline, opening outlines,
 * generating outline and profile by vectors.
 */
using DalleTor.GeometryAnalyzer.ValueObjects;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DalleTor.Revit.SmartWalls.Classes.Profile.Interfaces
{
 public interface IJoinedWallProfile
 {
  List<IWallProfile> GeneratingProfiles { get; set; }
  CurveArray Profile { get; set; }
  List<CurveArray> OpeningsProfiles { get; set; }
  CurveArray GeneratingProfile { get; set; }
  ProfileByVectors ProfileByV { get; set; }
 }
}
