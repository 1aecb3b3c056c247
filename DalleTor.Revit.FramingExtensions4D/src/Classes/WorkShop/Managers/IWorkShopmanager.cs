/*
 * Manager contract exposing a named configuration and its view configuration, plus a
 * PropertyChanged-shaped handler that items can be wired to.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using Autodesk.Revit.DB;
using System.ComponentModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.Managers
{
    public interface IWorkShopmanager
    {
        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e);
        string ConfigurationName { get; set; }

        IViewConfig ViewsConfig { get;  }

    }
}
