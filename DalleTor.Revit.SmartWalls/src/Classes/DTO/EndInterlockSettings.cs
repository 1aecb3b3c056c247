namespace DalleTor.Revit.SmartWalls.Classes.DTO
{
    /// <summary>
    /// The teeth of an interlock between two wall ends, lengths in feet: the top tooth of one
    /// wall reaches over the other by its length; the gaps part the walls' vertical and
    /// horizontal faces. An Equal interlock puts the step at half the walls' common height, a
    /// Calculated one makes the top tooth as high as set.
    /// </summary>
    public class EndInterlockSettings
    {
        public double TopToothHeight { get; set; }
        public double TopToothLength { get; set; }
        public double VerticalGap { get; set; }
        public double HorizontalGap { get; set; }
        public InterlockType Type { get; set; }
    }
}
