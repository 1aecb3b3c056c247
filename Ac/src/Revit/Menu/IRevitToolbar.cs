using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace Ac.Revit.Menu
{
    /// <summary>
    /// Lets a launcher show and hide an add-in's ribbon.
    /// </summary>
    public interface IRevitToolbar
    {
        /// <summary>
        /// Builds the ribbon; gives the component id and the tab names.
        /// </summary>
        List<string> CreateToolbar(UIControlledApplication application);

        void HideToolbar(UIControlledApplication application);
    }
}
