using System;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.ElementUtils.PersistanceUtils;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance
{
    /// <summary>
    /// Keeps each interlocked wall's WallInterlockData in its extensible storage, as XML in one
    /// text field.
    /// </summary>
    public class InterlockingSplitSchemaProvider
    {
        private readonly GeneralElementSchema<WallInterlockData> _schema = new GeneralElementSchema<WallInterlockData>(
            new Guid("5C0E4B7A-2F1D-4E8B-9A63-1D7C2B9E4F10"), "SmartWallsInterlockingSplit", "Interlock of a split wall", "InterlockData");

        /// <summary>
        /// Null for a wall that has no interlock.
        /// </summary>
        public WallInterlockData Get(Element wall)
        {
            return _schema.GetInfo(wall);
        }

        public void Set(Element wall, WallInterlockData data)
        {
            _schema.SaveInfo(wall, data);
        }

        /// <summary>
        /// The wall of the document whose data has the key, or null.
        /// </summary>
        public Wall FindWall(Document doc, Guid key)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Wall)).Cast<Wall>()
                .FirstOrDefault(w => Get(w)?.Key == key);
        }
    }
}
