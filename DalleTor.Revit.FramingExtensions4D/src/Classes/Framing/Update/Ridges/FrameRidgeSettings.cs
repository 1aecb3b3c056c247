using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges
{
    /// <summary>
    /// The plates and the middle stud of a frame at a ridge.
    /// </summary>
    public class FrameRidgeSettings
    {
        public PlateSettings SteppedTopPlateRidge { get; set; }

        public PlateSettings SimpleTopPlateRidge { get; set; }

        public PlateSettings CrippleTopPlateRidge { get; set; }

        public PlateSettings SteppedBottomPlateRidge { get; set; }

        public PlateSettings SimpleBottomPlateRidge { get; set; }

        public PlateSettings CrippledBottomPlateRidge { get; set; }

        public PlateSettings MiddleStudRidge { get; set; }
    }
}
