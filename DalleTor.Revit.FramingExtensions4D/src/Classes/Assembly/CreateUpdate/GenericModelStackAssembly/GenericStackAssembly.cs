using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.GenericModelStackAssembly
{
    /// <summary>
    /// Finds the assembly that a selected element stands for: the assembly itself, or the one its
    /// host belongs to.
    /// </summary>
    public class GenericStackAssembly
    {
        public AssemblyInstance GetAssembly(Element element)
        {
            return element as AssemblyInstance ?? element?.Document.GetElement(element.AssemblyInstanceId) as AssemblyInstance;
        }
    }
}
