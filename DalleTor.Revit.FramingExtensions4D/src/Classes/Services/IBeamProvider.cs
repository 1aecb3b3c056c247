/*
 * Lists all beams of element type T found in a document.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Services
{
    public interface IBeamProvider<T> where T : Element
    {
        List<T> GetAllBeams(Document doc);
    }
}
