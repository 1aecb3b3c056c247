/*
 * How a copy between projects treats elements that already exist: keep, rename or delete.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public enum CopyElementsBetweenProjectOptions
    {
        DoNotOverwriteExisting,
        RenameExisting,
        DeleteExisting
    }

}
