using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies.BaseUI
{
    /// <summary>
    /// Base of the Smart Assemblies' bindable models.
    /// </summary>
    public abstract class ObservableObject : BindableBase
    {
    }
}
