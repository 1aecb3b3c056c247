// Stand-in for Revit's API (RevitAPIUI.dll): UI event arguments.
using System;

namespace Autodesk.Revit.UI.Events
{
    public partial class IdlingEventArgs : EventArgs
    {
        public void SetRaiseWithoutDelay()
        {
        }
    }

    public partial class ViewActivatedEventArgs : EventArgs
    {
    }

    public partial class ViewActivatingEventArgs : EventArgs
    {
    }
}
