/*
 * Plain data holder: a profile's material and type as id and name pairs, its spacing and depth, a
 * named depth range, and a lambda multiplier and addend.
 */
using System.Xml.Serialization;

namespace DalleTor.Revit.UValue.UValue
{
    internal class LambdaProfile
    {
        public string ProfileMaterialId;
        public string ProfileMaterialName;

        public string ProfileTypeId;
        public string ProfileTypeName;

        public decimal ProfileSpacing;
        public decimal ProfileDepth;

        public string LayerDepthName;
        public double LayerDepthFrom;
        public double LayerDepthTo;

        public double LambdaMultiplier;
        public double LambdaAddend;
    }
}
