using DalleTor.Wpf.Extensions.EventsHandlers.WeakAction;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Openings
{
    public class KingSimpleAndCustomVm
    {
        /// <summary>
        /// The membership test of settings that belong to no existing element: no element belongs.
        /// </summary>
        public static WeakFunc<string, bool> GetNonExistingElementBelongs()
        {
            return new WeakFunc<string, bool>(elementGuid => false);
        }
    }
}
