using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    /// <summary>
    /// How a frame assembly is drawn: its views, the title block of its sheet, and the template
    /// sheet whose annotations the sheet gets.
    /// </summary>
    public class FrameAssemblyConfiguration
    {
        public string Name { get; set; }

        public string TitleBlockName { get; set; }

        public string TemplateSheetName { get; set; }

        public bool CopyAnnotationViewsFromTemplate { get; set; }

        public List<AssemblyViewConfigItem> Views { get; set; } = new List<AssemblyViewConfigItem>();
    }
}
