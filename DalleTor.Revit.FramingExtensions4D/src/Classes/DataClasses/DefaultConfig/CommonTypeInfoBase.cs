namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// The member type a configuration item uses, saved by its family, name and unique id.
    /// </summary>
    public class CommonTypeInfoBase
    {
        public string TypeName { get; set; }

        public string TypeFamilyName { get; set; }

        public string TypeUID { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        /// <summary>
        /// The saved type that the project lacked, kept when another type replaced it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OriginalTypeInfoNotFoundInCurrentProject OriginalType { get; set; }
    }
}
