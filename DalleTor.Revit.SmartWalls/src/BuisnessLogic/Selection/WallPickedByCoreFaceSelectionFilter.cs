/*
 * Accepts, while the user picks faces, a planar core face of another straight wall that crosses
 * the wall to split strictly between its ends and lies in no plane picked already. AllowElement
 * limits hovering to straight walls other than the one to split, and AllowReference then checks
 * the face itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.Selection
{
    /// <summary>
    /// Lets the user pick a core face of another straight wall, one whose plane was not picked yet, that crosses
    /// the wall to split.
    /// </summary>
    public class WallPickedByCoreFaceSelectionFilter : ISelectionFilter
    {
        private const double Tolerance = 1e-6;
        private readonly Document _doc;
        private readonly WallInfo _wall;
        /// <summary>
        /// Read on every check, so references added to this list after construction count as picked
        /// too.
        /// </summary>
        private readonly List<Reference> _pickedReferences;

        public WallPickedByCoreFaceSelectionFilter(Document doc, Wall wall, List<Reference> pickedReferences)
        {
            _doc = doc;
            _wall = new WallInfo(wall);
            _pickedReferences = pickedReferences;
        }

        public bool AllowElement(Element elem)
        {
            return elem is Wall wall && wall.Id != _wall.Wall.Id && StraightWallSelectionFilter.IsStraightWall(wall);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            Wall wall = _doc.GetElement(reference) as Wall;
            if (wall == null || !(wall.GetGeometryObjectFromReference(reference) is PlanarFace face))
                return false;
            // Two faces share a plane when their normals are parallel and their origins lie at the
            // same distance along the normal, so a coplanar face of a different wall is refused as
            // well.
            if (_pickedReferences.Select(r => _doc.GetElement(r)?.GetGeometryObjectFromReference(r)).OfType<PlanarFace>()
                .Any(f => f.FaceNormal.CrossProduct(face.FaceNormal).GetLength() < Tolerance && Math.Abs((f.Origin - face.Origin).DotProduct(face.FaceNormal)) < Tolerance))
                return false;

            // A core face lies along the wall, at the offset of one of its core boundaries.
            if (face.FaceNormal.CrossProduct(wall.Orientation).GetLength() > Tolerance)
                return false;
            // Offset of the face from the start of the location line, measured along the wall's
            // orientation; it must match one of the core face offsets within 1e-6 ft.
            double offset = (face.Origin - ((LocationCurve)wall.Location).Curve.GetEndPoint(0)).DotProduct(wall.Orientation);
            if (!SplitPointByCoreFacesProvider.CoreFaceOffsets(wall).Any(o => Math.Abs(o - offset) < Tolerance))
                return false;

            double? crossing = SplitPointByCoreFacesProvider.Crossing(_wall, face.Origin, face.FaceNormal);
            // A null crossing, or one at an end of the wall to split, is refused.
            return crossing > 0 && crossing < _wall.Length;
        }
    }
}
