/*
 * Builds the Revit pick filter for external elements: only family instances whose location-line
 * direction fits the frame's directions pass, and references are never accepted. GetFilter chooses
 * by GLOBAL_STATE.IsFloorRoof(): when it holds, it uses a filter that compares projected
 * directions; otherwise bottomToTop and normal go as plain vectors to
 * LocationLineParallelToVectorsFilter.
 */
using DalleTor.Geometry;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;


namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    public class ExternalElementSelectionFilter
    {

        public static ISelectionFilter GetFilter(XYZ bottomToTop, XYZ normal)
        {
            if (GLOBAL_STATE.IsFloorRoof())
            {
                return new LocationLineParallelToVectorsOnZPlaneFilter(bottomToTop, normal);
            }
            return new LocationLineParallelToVectorsFilter(new[] { bottomToTop, normal });
        }
    }

    public class LocationLineParallelToVectorsOnZPlaneFilter : ISelectionFilter
    {
        /// <summary>
        /// Holds bottomToTop already passed through VectorProjectionOnPlane with BasisZ, so element
        /// directions get the same projection before the comparison.
        /// </summary>
        private readonly List<XYZ> _vectorsOnZPlane;
        /// <summary>
        /// Holds the normal as given; only the element's direction is projected before it is
        /// compared with this vector.
        /// </summary>
        private readonly List<XYZ> _vectorsOnNormalPlane;
        private XYZ _bottomToTop;

        public LocationLineParallelToVectorsOnZPlaneFilter(XYZ vectorToProjectOnZPlane, XYZ normalVector)
        {
            _bottomToTop = vectorToProjectOnZPlane;
            _vectorsOnZPlane = new List<XYZ>
                {vectorToProjectOnZPlane.VectorProjectionOnPlane(XYZ.BasisZ)};
            _vectorsOnNormalPlane = new List<XYZ> { normalVector };
        }

        /// <summary>
        /// Either test is enough; an element that is not a family instance, or that has no
        /// location-line vector, is rejected.
        /// </summary>
        public bool AllowElement(Element element)
        {
            if (element is FamilyInstance)
            {
                XYZ dirVector = element.GetVectorOfElementLocationLine();
                if (dirVector != null)
                    return IsParallelInZPlane(dirVector) || IsParallelInNormalPlane(dirVector);
            }

            return false;
        }

        private bool IsParallelInZPlane(XYZ lcVec)
        {
            XYZ lcVecOnZPlane = lcVec.VectorProjectionOnPlane(XYZ.BasisZ); 
            foreach (XYZ vec in _vectorsOnZPlane)
            {
                if (lcVecOnZPlane.AreParallel(vec))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsParallelInNormalPlane(XYZ lcVec)
        {
            // Unlike the test above, the projection here is made against _bottomToTop, not BasisZ.
            XYZ lcVecOnNormalPlane = lcVec.VectorProjectionOnPlane(_bottomToTop); 
            foreach (XYZ vec in _vectorsOnNormalPlane)
            {
                if (lcVecOnNormalPlane.AreParallel(vec))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False for every reference, so only whole elements can be picked.
        /// </summary>
        public bool AllowReference(Reference refer, XYZ point)
        {
            return false;
        }
    }
}
