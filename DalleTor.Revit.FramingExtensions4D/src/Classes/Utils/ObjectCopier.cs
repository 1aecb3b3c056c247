using System.IO;
using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public static class ObjectCopier
    {
        /// <summary>
        /// A deep copy made through XML, so it holds what a saved configuration holds; null gives
        /// null.
        /// </summary>
        public static T CloneXML<T>(T source)
        {
            if (source == null)
            {
                return default(T);
            }

            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, source);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }
    }
}
