using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DalleTor.LoggingUtility;

namespace DalleTor.Revit.Extentions.ExplodeWall
{
    /// <summary>
    /// Decomposes layered walls: each wall is replaced by one wall a layer, of the wall type
    /// linked to that layer.
    /// </summary>
    public class CommandRunner
    {
        private readonly UIApplication _uiApp;

        /// <summary>
        /// Finds the wall type linked to a layer (by its index) of a wall type, or null. By
        /// default the links of the decompose configuration; an add-in may set its own.
        /// </summary>
        public static Func<WallType, int, WallType> GetLinkedWallType { get; set; } = DecomposeWallsConfiguration.GetLinkedWallType;

        public CommandRunner(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        /// <summary>
        /// Replaces each layered wall by its layer walls, in the open transaction of the active
        /// document. A wall with a layer that has no linked wall type is left as it is and logged.
        /// </summary>
        public void ExplodeTransaction(List<Element> elements)
        {
            foreach (Wall wall in elements.OfType<Wall>())
            {
                CompoundStructure structure = wall.WallType?.GetCompoundStructure();
                if (structure == null || structure.LayerCount < 2)
                {
                    continue;
                }

                // Layers without width (membranes) get no wall.
                var layers = Enumerable.Range(0, structure.LayerCount).Where(i => structure.GetLayerWidth(i) > 0).ToList();
                var linkedTypes = layers.ToDictionary(i => i, i => GetLinkedWallType(wall.WallType, i));
                if (linkedTypes.Values.Any(t => t == null))
                {
                    FileLogigng.WriteLine(wall.WallType.Name + ": a layer has no linked wall type, the wall " + wall.Id + " is not decomposed.");
                    continue;
                }

                Explode(wall, structure, linkedTypes);
            }
        }

        private void Explode(Wall wall, CompoundStructure structure, Dictionary<int, WallType> linkedTypes)
        {
            Document doc = _uiApp.ActiveUIDocument.Document;
            Line line = (Line)((LocationCurve)wall.Location).Curve;
            double height = wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0;
            double baseOffset = wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET)?.AsDouble() ?? 0;
            bool structural = wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() == 1;
            double locationLine = GetLocationLineDepth(wall, structure);

            Wall coreWall = null;
            XYZ coreShift = null;
            double depth = 0;
            for (int i = 0; i < structure.LayerCount; i++)
            {
                double width = structure.GetLayerWidth(i);
                if (linkedTypes.ContainsKey(i))
                {
                    // The layer's middle, measured like the location line from the exterior face;
                    // the wall's orientation points to the exterior.
                    XYZ shift = wall.Orientation * (locationLine - (depth + width / 2));
                    Line layerLine = Line.CreateBound(line.GetEndPoint(0) + shift, line.GetEndPoint(1) + shift);
                    Wall layerWall = Wall.Create(doc, layerLine, linkedTypes[i].Id, wall.LevelId, height, baseOffset, wall.Flipped, structural);

                    if (i == structure.GetFirstCoreLayerIndex())
                    {
                        coreWall = layerWall;
                        coreShift = shift;
                    }
                }

                depth += width;
            }

            // Doors and windows move to the core layer's wall, at the same place along the wall.
            foreach (ElementId id in wall.FindInserts(true, false, false, false))
            {
                var insert = doc.GetElement(id) as FamilyInstance;
                if (insert?.Location is LocationPoint point)
                {
                    doc.Create.NewFamilyInstance(point.Point + coreShift, insert.Symbol, coreWall, doc.GetElement(insert.LevelId) as Level, StructuralType.NonStructural);
                }
            }

            doc.Delete(wall.Id);
        }

        /// <summary>
        /// The depth of the wall's location line from its exterior face, by its Location Line
        /// parameter (wall centerline when it has none).
        /// </summary>
        private static double GetLocationLineDepth(Wall wall, CompoundStructure structure)
        {
            double coreExterior = Enumerable.Range(0, structure.GetFirstCoreLayerIndex()).Sum(structure.GetLayerWidth);
            double coreInterior = Enumerable.Range(0, structure.GetLastCoreLayerIndex() + 1).Sum(structure.GetLayerWidth);

            switch (wall.get_Parameter(BuiltInParameter.WALL_KEY_REF_PARAM)?.AsInteger() ?? 0)
            {
                case 1: return (coreExterior + coreInterior) / 2;
                case 2: return 0;
                case 3: return structure.GetWidth();
                case 4: return coreExterior;
                case 5: return coreInterior;
                default: return structure.GetWidth() / 2;
            }
        }
    }
}
