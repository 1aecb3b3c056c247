/*
 * Extends the base dialog model with what the load families dialog binds to: the additional-types
 * and help commands, the overwrite-parameters flag and the custom folder list.
 */
using DalleTor.Wpf.Extensions.Base;
using DalleTor.ElementExtentions;
using System.Drawing.Design;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class MultiSelcectModel<T> : MultiSelectModelBase<T>
    {
        public RelayCommand LoadAdditionalTypesCommand { get; set; }
        public RelayCommand NewFamiliesHelpCommand { get; set; }

        public bool OverwriteParameters { get; set; } 

        public CustomItems CustomItems { get; set; } = new CustomItems();
    }
}
