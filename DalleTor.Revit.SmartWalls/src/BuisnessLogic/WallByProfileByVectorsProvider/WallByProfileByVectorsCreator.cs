using Autodesk.Revit.DB;
using DalleTor.ElementExtentions;
using DalleTor.GeometryAnalyzer.ValueObjects;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider
{
    /// <summary>
    /// Rebuilds a wall with a new elevation profile: a wall of the same type, level and
    /// structural use takes its place.
    /// </summary>
    public class WallByProfileByVectorsCreator
    {
        private readonly DocumentContainer _docH;

        public WallByProfileByVectorsCreator(DocumentContainer docH)
        {
            _docH = docH;
        }

        public Wall Create(Wall wall, ProfileByVectors profile)
        {
            bool structural = wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() == 1;
            Wall newWall = Wall.Create(_docH.Doc, profile.GetCurves(), wall.GetTypeId(), wall.LevelId, structural);
            _docH.Doc.Delete(wall.Id);
            return newWall;
        }
    }
}
