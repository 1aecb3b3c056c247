using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.UValue.Utils;

namespace DalleTor.Revit.UValue.Forms
{
    /// <summary>
    /// The category selection made for walls: its elements are the wall types of the active
    /// document that have layers.
    /// </summary>
    public class SelectCategoryInhWall
    {
        private readonly UIApplication _uiApp;

        public SelectCategoryInhWall(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        public List<Element> Elements { get; } = new List<Element>();

        /// <summary>
        /// Collects the basic wall types into Elements.
        /// </summary>
        public void GetAllCategories()
        {
            Elements.Clear();
            Elements.AddRange(new FilteredElementCollector(_uiApp.ActiveUIDocument.Document).OfClass(typeof(WallType))
                .Where(type => ElementGetter.CheckForValidType(type, true)));
        }
    }
}
