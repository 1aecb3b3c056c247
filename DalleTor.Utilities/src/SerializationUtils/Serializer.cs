using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DalleTor.Utilities.SerializationUtils
{
    /// <summary>
    /// Writes and reads objects as XML files through XmlSerializer.
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// Writes oSerializationObject to sFilePath, replacing any file there.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFilePath)
        {
            XmlSerializer serializer = new XmlSerializer(oSerializationObject.GetType());
            using (StreamWriter writer = new StreamWriter(sFilePath))
            {
                serializer.Serialize(writer, oSerializationObject);
            }
        }

        /// <summary>
        /// A missing file gives null. Errors are thrown.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFilePath)
        {
            return DeserializeXml(oSerializationClass, sFilePath, false, false);
        }

        /// <summary>
        /// A missing file gives null. With catchExceptions, any error gives null instead of being
        /// thrown. With useCanDeserializeToCheck, a file whose root element does not fit
        /// oSerializationClass gives null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFilePath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            if (!File.Exists(sFilePath))
                return null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(oSerializationClass);
                using (XmlReader reader = XmlReader.Create(sFilePath))
                {
                    if (useCanDeserializeToCheck && !serializer.CanDeserialize(reader))
                        return null;

                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                if (!catchExceptions)
                    throw;

                return null;
            }
        }
    }
}
