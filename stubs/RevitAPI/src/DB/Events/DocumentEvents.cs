// Stand-in for Revit's API (RevitAPI.dll): document event arguments.
using System;

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentClosingEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }

    public partial class DocumentClosedEventArgs : EventArgs
    {
    }

    public partial class FailuresProcessingEventArgs : EventArgs
    {
        private readonly FailuresAccessor _accessor;

        public FailuresProcessingEventArgs(FailuresAccessor accessor) { _accessor = accessor; }

        public FailureProcessingResult ProcessingResult { get; private set; }

        public FailuresAccessor GetFailuresAccessor()
        {
            return _accessor;
        }

        public void SetProcessingResult(FailureProcessingResult result)
        {
            ProcessingResult = result;
        }
    }
}
