/*
 * Plain holder pairing a layer's material name with its thickness.
 */
namespace DalleTor.Revit.UValue.UValue
{
    internal class LayerInfo
    {
        public string MaterialName;
        public double Thickness;
    }
}
