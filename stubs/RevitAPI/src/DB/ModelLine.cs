// Stand-in for Revit's API (RevitAPI.dll): model lines and the curve they follow.
namespace Autodesk.Revit.DB
{
    public partial class CurveElement : Element
    {
        public Curve GeometryCurve { get; set; }
    }

    public partial class ModelLine : CurveElement
    {
    }
}
