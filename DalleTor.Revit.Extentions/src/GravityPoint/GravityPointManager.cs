using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DalleTor.ElementUtils;

namespace DalleTor.Revit.Extentions.GravityPoint
{
    /// <summary>
    /// Places a generic family from the library at the centre of mass of the selected elements:
    /// one point for each element, or in one-point mode one for them all.
    /// </summary>
    public class GravityPointManager
    {
        private readonly UIApplication _uiApp;
        private readonly string _title;
        private readonly bool _oneGravityPoint;
        private readonly string _libraryLocation;

        private FamilySymbol _gravityPointSymbol;
        private List<Element> _selectedElements = new List<Element>();
        private readonly List<KeyValuePair<double, XYZ>> _massCentres = new List<KeyValuePair<double, XYZ>>();

        public GravityPointManager(UIApplication uiApp, string title, bool oneGravityPoint, string libraryLocation)
        {
            _uiApp = uiApp;
            _title = title;
            _oneGravityPoint = oneGravityPoint;
            _libraryLocation = libraryLocation;
        }

        /// <summary>
        /// Ids of the categories whose selected elements are taken.
        /// </summary>
        public List<long> AllowedCategories { get; set; } = new List<long>();

        /// <summary>
        /// The categories the user may pick when nothing fitting is selected.
        /// </summary>
        public BuiltInCategory[] AllowedSelectionCategories { get; set; } = new BuiltInCategory[0];

        private Document Doc
        {
            get { return _uiApp.ActiveUIDocument.Document; }
        }

        /// <summary>
        /// Finds the gravity point family: a generic model family of the library folder, taken
        /// from the document when it is already loaded there, else loaded into it (in the open
        /// transaction). Without one the user is told so.
        /// </summary>
        public bool CheckIfAnyGenericFamilyIsAvailableForInsertionAsGravityPoint()
        {
            IEnumerable<string> files = Directory.Exists(_libraryLocation) ? Directory.GetFiles(_libraryLocation, "*.rfa").OrderBy(f => f) : Enumerable.Empty<string>();
            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                Family family = new FilteredElementCollector(Doc).OfClass(typeof(Family)).Cast<Family>().FirstOrDefault(f => f.Name == name);
                if (family == null && !Doc.LoadFamily(file, out family))
                {
                    continue;
                }

                if (family.FamilyCategory?.Id.Value == (long)BuiltInCategory.OST_GenericModel)
                {
                    _gravityPointSymbol = family.GetFamilySymbolIds().Select(id => Doc.GetElement(id)).OfType<FamilySymbol>().FirstOrDefault();
                    if (_gravityPointSymbol != null)
                    {
                        _gravityPointSymbol.Activate();
                        return true;
                    }
                }
            }

            TaskDialog.Show(_title, string.Format(Localization.GetString("messageNoGravityPointFamily"), _libraryLocation));
            return false;
        }

        /// <summary>
        /// Takes the selected elements of the allowed categories, or lets the user pick them;
        /// false when there are none.
        /// </summary>
        public bool RetrieveOrPromptToGetSelectedElements()
        {
            UIDocument uiDoc = _uiApp.ActiveUIDocument;
            _selectedElements = SelectionUtils.GetSelectionElements(uiDoc).Where(IsAllowed).ToList();
            if (_selectedElements.Count > 0)
            {
                return true;
            }

            // A cancelled pick gives no elements.
            _selectedElements = SelectionUtils.PromptUserToSelectInModelMulti(uiDoc, ObjectType.Element, new CategorySelectionFilter(AllowedSelectionCategories), Localization.GetString("messageSelectElements"))
                .Where(e => e != null).ToList();

            return _selectedElements.Count > 0;
        }

        /// <summary>
        /// Reads the mass (as volume) and the centre of mass of each selected element from its
        /// solids; elements without volume are left out.
        /// </summary>
        public void FillAllDocumentsInformation()
        {
            _massCentres.Clear();
            foreach (Element element in _selectedElements)
            {
                var solids = (element.get_Geometry(new Options()) ?? Enumerable.Empty<GeometryObject>()).OfType<Solid>().Where(s => s.Volume > 0).ToList();
                if (solids.Count > 0)
                {
                    _massCentres.Add(GetMassCentre(solids.Select(s => new KeyValuePair<double, XYZ>(s.Volume, s.ComputeCentroid()))));
                }
            }
        }

        /// <summary>
        /// Places the gravity points in the open transaction: at each element's centre of mass,
        /// or one at the centre of mass of them all.
        /// </summary>
        public Result InsertGravityPointsByMass()
        {
            if (_massCentres.Count == 0)
            {
                return Result.Cancelled;
            }

            var points = _oneGravityPoint ? new List<KeyValuePair<double, XYZ>> { GetMassCentre(_massCentres) } : _massCentres;
            foreach (var point in points)
            {
                Doc.Create.NewFamilyInstance(point.Value, _gravityPointSymbol, StructuralType.NonStructural);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// The summed mass and the mass-weighted mean of the centres.
        /// </summary>
        private static KeyValuePair<double, XYZ> GetMassCentre(IEnumerable<KeyValuePair<double, XYZ>> parts)
        {
            double mass = parts.Sum(p => p.Key);
            XYZ centre = parts.Aggregate(XYZ.Zero, (sum, p) => sum + p.Value * p.Key) / mass;
            return new KeyValuePair<double, XYZ>(mass, centre);
        }

        private bool IsAllowed(Element element)
        {
            return element?.Category != null && AllowedCategories.Contains(element.Category.Id.Value);
        }

        private class CategorySelectionFilter : ISelectionFilter
        {
            private readonly BuiltInCategory[] _categories;

            public CategorySelectionFilter(BuiltInCategory[] categories)
            {
                _categories = categories;
            }

            public bool AllowElement(Element elem)
            {
                return elem.Category != null && _categories.Any(c => (long)c == elem.Category.Id.Value);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }
    }
}
