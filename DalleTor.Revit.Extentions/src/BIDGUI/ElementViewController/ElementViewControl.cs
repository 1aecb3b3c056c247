using Autodesk.Revit.DB;
using DalleTor.Common.Excecutors.AppDomainBasedStatic;
using DalleTor.ElementExtentions;
using DalleTor.Global;

namespace DalleTor.Revit.Extentions.BIDGUI.ElementViewController
{
    /// <summary>
    /// Shows again the elements hidden in the active view while a form was open. A modeless form
    /// can't touch the document when it likes: its unhiding goes through the task executor of
    /// its modeless domain, which runs it when Revit is idle.
    /// </summary>
    public class ElementViewControl
    {
        private readonly DocumentContainer _docH;

        public ElementViewControl(DocumentContainer docH)
        {
            _docH = docH;
        }

        public FormDialogType FormDialogType { get; set; }
        public string ModelessDomainName { get; set; }
        public bool UnhideOnIsolate { get; set; }
        public bool UnhideCategoriesOnly { get; set; }

        /// <summary>
        /// Unhides right away; for callers already in Revit's API context, such as its events.
        /// </summary>
        public void UnhideHiddenElementsWithoutTask()
        {
            Unhide();
        }

        public void UnhideHiddenElementsWithTask()
        {
            if (FormDialogType == FormDialogType.Modeless)
            {
                TaskExecutor.ExecuteTaskModalOrModless(Unhide, ModelessDomainName);
            }
            else
            {
                Unhide();
            }
        }

        private void Unhide()
        {
            View view = _docH.ActiveUiDocument?.ActiveView;
            if (view != null && view.IsTemporaryHideIsolateActive())
            {
                view.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
            }
        }
    }
}
