using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels
{
    /// <summary>
    /// Published when the category whose parameters a rule's filters offer changes.
    /// </summary>
    public class CategoriesForParametersChangedEvent : PubSubEvent
    {
    }
}
