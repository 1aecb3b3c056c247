// Stand-in for Revit's API (RevitAPI.dll): levels, walls and wall types.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Level : Element
    {
        public double Elevation { get; set; }

        public double ProjectElevation
        {
            get { return Elevation; }
        }

        public static Level Create(Document document, double elevation)
        {
            return document.CreateElement(new Level { Elevation = elevation, Name = "Level " + elevation });
        }
    }

    public enum WallKind
    {
        Unknown = -1,
        Basic = 0,
        Curtain = 1,
        Stacked = 2,
    }

    public partial class HostObjAttributes : ElementType
    {
    }

    public partial class WallType : HostObjAttributes
    {
        public WallKind Kind { get; set; } = WallKind.Basic;
        public double Width
        {
            get => GetCompoundStructure()?.GetWidth() ?? _width;
            set => _width = value;
        }

        private double _width;
    }

    public partial class HostObject : Element
    {
        /// <summary>The doors and windows the element hosts.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts)
        {
            // The four flags are ignored: this returns every family instance whose host is this
            // element, with no rectangular openings, shadows or embedded walls, unlike Revit.
            return new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance))
                .Where(e => ((FamilyInstance)e).Host?.Id == Id).Select(e => e.Id).ToList();
        }
    }

    public partial class Wall : HostObject
    {
        public WallType WallType { get; set; }

        public double Width
        {
            get { return WallType?.Width ?? 0; }
        }

        public bool Flipped { get; set; }

        public override ElementId GetTypeId()
        {
            return WallType?.Id ?? ElementId.InvalidElementId;
        }

        /// <summary>Exterior side: left of the location line, as in Revit.</summary>
        public XYZ Orientation
        {
            get
            {
                var line = ((LocationCurve)Location).Curve as Line;
                var orientation = line == null ? XYZ.BasisY : XYZ.BasisZ.CrossProduct(line.Direction);
                return Flipped ? orientation.Negate() : orientation;
            }
        }

        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            var wall = document.CreateElement(new Wall
            {
                WallType = document.GetElement(wallTypeId) as WallType,
                LevelId = levelId,
                Flipped = flip,
                Category = new Category(BuiltInCategory.OST_Walls, "Walls"),
            });
            wall.Name = wall.WallType?.Name ?? "";
            wall.Location = new LocationCurve(wall, curve);
            wall.AddParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, StorageType.Double, height);
            wall.AddParameter(BuiltInParameter.WALL_BASE_OFFSET, StorageType.Double, offset);
            wall.AddParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, StorageType.ElementId, levelId);
            wall.AddParameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT, StorageType.Integer, structural ? 1 : 0);
            return wall;
        }

        public static Wall Create(Document document, Curve curve, ElementId levelId, bool structural)
        {
            var type = new FilteredElementCollector(document).OfClass(typeof(WallType)).FirstElementId();
            // Takes the first wall type the collector finds, with a fixed height of 10 and no base
            // offset; Revit uses the document's default wall type instead.
            return Create(document, curve, type, levelId, 10, 0, false, structural);
        }
    }
}
