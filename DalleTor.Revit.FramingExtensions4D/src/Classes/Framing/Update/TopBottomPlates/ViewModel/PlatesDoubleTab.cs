using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings;
using DalleTor.Revit.FramingExtensions4D.Classes.Mark;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.ViewModel
{
    /// <summary>
    /// A tab of members of one stud type whose settings hold further tabs.
    /// </summary>
    public class PlatesDoubleTab : DoubleTabOpeningRuleParameterProviderBase
    {
        public PlatesDoubleTab(StudType studType)
        {
            StudsType = studType;
        }
    }
}
