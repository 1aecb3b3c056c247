// Stand-in for Revit's API (RevitAPIUI.dll): the UI application and its documents; the host, or a test, raises Idling.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }

    public partial class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }

        public IntPtr MainWindowHandle
        {
            // Always zero here, where Revit gives the handle of its main window.
            get { return IntPtr.Zero; }
        }

        public event EventHandler<IdlingEventArgs> Idling;
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;
        public event EventHandler<ViewActivatingEventArgs> ViewActivating;

        /// <summary>Stand-in's own way in: Revit has gone idle.</summary>
        public void RaiseIdling()
        {
            Idling?.Invoke(this, new IdlingEventArgs());
        }

        /// <summary>Stand-in's own way in: opens the document as the active one.</summary>
        public UIDocument OpenDocument(Document document)
        {
            document.Application = Application;
            ActiveUIDocument = new UIDocument(document) { _application = this };
            return ActiveUIDocument;
        }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = Autodesk.Revit.UI.Selection.Selection.Of(document);
        }

        internal UIApplication _application;

        public Document Document { get; }

        /// <summary>
        /// The application that opened the document; for a document made on its own, one over the
        /// document's application.
        /// </summary>
        public UIApplication Application
        {
            get
            {
                return _application ?? (_application =
                    new UIApplication(Document.Application ?? (Document.Application = new Autodesk.Revit.ApplicationServices.Application())));
            }
        }

        public Autodesk.Revit.UI.Selection.Selection Selection { get; }
        public View ActiveView { get; set; }

        /// <summary>
        /// Does nothing here, where Revit redraws the active view.
        /// </summary>
        public void RefreshActiveView()
        {
        }
    }

    public partial class ExternalCommandData
    {
        public UIApplication Application { get; set; }
        public View View { get; set; }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public enum TaskDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        Close = 8,
    }

    /// <summary>Writes the dialog to the console and answers Close.</summary>
    public partial class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }

        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }

        public TaskDialogResult Show()
        {
            Console.WriteLine("[TaskDialog] " + Title + ": " + MainInstruction + (string.IsNullOrEmpty(MainContent) ? "" : " " + MainContent));
            return TaskDialogResult.Close;
        }

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            return new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
        }
    }
}
