using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Ac.Mui;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.ElementUtils;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers
{
    /// <summary>
    /// The points where grids or vertical reference planes cross a wall's location line, within
    /// the wall; each is taken as the unbounded line through it in plan.
    /// </summary>
    public class SplitPointsByGridsPlanesProvider : IValueProvider<WallInfo, List<XYZ>>
    {
        private const double Tolerance = 1e-6;
        private readonly List<XYZ[]> _lines;

        private SplitPointsByGridsPlanesProvider(List<XYZ[]> lines)
        {
            _lines = lines;
        }

        /// <summary>
        /// Grids (SplitBy.ExistingReferencePlanesByCategory) or reference planes: all of them in
        /// the document, or the selected ones, or, with none selected, the ones the user picks.
        /// Null when there are none or the pick is cancelled.
        /// </summary>
        public static SplitPointsByGridsPlanesProvider Construct(DocumentContainer docH, SplitBy splitBy, SplitDirection splitDirection, bool allElements)
        {
            Type type = splitBy == SplitBy.ExistingReferencePlanesByCategory ? typeof(Grid) : typeof(ReferencePlane);
            Predicate<Element> fits = e => type.IsInstanceOfType(e) && (!(e is ReferencePlane plane) || Math.Abs(plane.Normal.Z) < Tolerance);

            List<Element> elements;
            if (allElements)
            {
                elements = new FilteredElementCollector(docH.Doc).OfClass(type).Where(e => fits(e)).ToList();
            }
            else
            {
                elements = SelectionUtils.GetSelectionElements(docH.ActiveUiDocument).Where(e => fits(e)).ToList();
                if (elements.Count == 0)
                {
                    try
                    {
                        elements = docH.ActiveUiDocument.Selection.PickObjects(ObjectType.Element, new ElementFilter(fits),
                                Localization.GetString(type == typeof(Grid) ? "messageSelectGrids" : "messageSelectReferencePlanes"))
                            .Select(r => docH.Doc.GetElement(r)).ToList();
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        return null;
                    }
                }
            }

            if (elements.Count == 0)
                return null;

            return new SplitPointsByGridsPlanesProvider(elements.Select(e => e is Grid grid
                ? new[] { grid.Curve.GetEndPoint(0), grid.Curve.GetEndPoint(1) }
                : new[] { ((ReferencePlane)e).BubbleEnd, ((ReferencePlane)e).FreeEnd }).ToList());
        }

        public List<XYZ> Provide(WallInfo input)
        {
            var points = new List<XYZ>();
            foreach (XYZ[] line in _lines)
            {
                // Plan intersection of the wall's line with the unbounded line through the element.
                XYZ d = line[1] - line[0];
                XYZ w = input.Direction;
                double denominator = w.X * d.Y - w.Y * d.X;
                if (Math.Abs(denominator) < Tolerance)
                    continue;

                XYZ s = line[0] - input.Start;
                double t = (s.X * d.Y - s.Y * d.X) / denominator;
                if (t > Tolerance && t < input.Length - Tolerance)
                    points.Add(input.PointAt(t));
            }

            return points;
        }

        private class ElementFilter : ISelectionFilter
        {
            private readonly Predicate<Element> _fits;

            public ElementFilter(Predicate<Element> fits)
            {
                _fits = fits;
            }

            public bool AllowElement(Element elem)
            {
                return _fits(elem);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }
    }
}
