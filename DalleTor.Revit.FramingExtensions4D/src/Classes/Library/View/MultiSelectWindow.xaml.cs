using System.Windows;
using DalleTor.Wpf.Hack;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library.View
{
    /// <summary>
    /// The catalogue picker: product catalogues, company folders with Browse, the
    /// overwrite-parameters option, help, load additional types, OK and Cancel, over a
    /// MultiSelcectModel.
    /// </summary>
    public partial class MultiSelectWindow : Window
    {
        public MultiSelectWindow()
        {
            PreloadHack.Load();
            InitializeComponent();
        }
    }
}
