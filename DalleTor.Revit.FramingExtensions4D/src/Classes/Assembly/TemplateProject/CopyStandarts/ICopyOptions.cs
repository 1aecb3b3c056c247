/*
 * Contract that takes template-side and project-side lists of one Element subtype and returns a
 * plain Element list.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.TemplateProject.CopyStandarts
{
    using System.Collections.Generic;

    using Autodesk.Revit.DB;

    public interface ICopyOptions
    {
        List<Element> ApplyCopyOptions<T>(List<T> templateElements, List<T> projectElements) where T : Element;
    }
}
