using Autodesk.Revit.DB;

namespace DalleTor.ElementUtils
{
    /// <summary>
    /// The name of a view.
    /// </summary>
    public static class ViewUtils
    {
        /// <summary>
        /// Throws as Revit does when another view has the name.
        /// </summary>
        public static void SetViewName(this View view, string name)
        {
            view.Name = name;
        }

        public static string GetViewName(this View view)
        {
            return view.Name;
        }
    }
}
