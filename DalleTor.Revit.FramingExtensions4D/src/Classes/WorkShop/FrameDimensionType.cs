/*
 * Kinds of frame dimension, each with a Description caption; values start at 1, so
 * default(FrameDimensionType) is an unnamed zero.
 */
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop
{
public enum FrameDimensionType 
{
   [Description("Frame: horizontal")] Horizontal = 1,
   [Description("Frame: vertical")]  Vertical = 2,
   [Description("Studs")] Studs = 3,
   [Description("Noggings")] Nogging = 4,
   [Description("Additional Studs")] AdditionalStuds = 5
}
}
