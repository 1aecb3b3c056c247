using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.Common.Util.DataSharing
{
    /// <summary>
    /// An element with the unique id it is shared under.
    /// </summary>
    public class SharedElement
    {
        public SharedElement(Element element)
        {
            E = element;
        }

        /// <summary>
        /// Gets the element
        /// </summary>
        public Element E { get; }

        /// <summary>
        /// Gets the unique id of the element
        /// </summary>
        public string UGUID
        {
            get { return E.UniqueId; }
        }
    }
}
