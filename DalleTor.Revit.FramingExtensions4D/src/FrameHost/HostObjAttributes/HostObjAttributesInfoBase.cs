namespace DalleTor.Revit.FramingExtensions4D.FrameHost.HostObjAttributes
{
    /// <summary>
    /// A host type (wall, floor or roof type) as configurations keep it: its name and unique id.
    /// </summary>
    public class HostObjAttributesInfoBase
    {
        public HostObjAttributesInfoBase()
        {
        }

        public HostObjAttributesInfoBase(Autodesk.Revit.DB.HostObjAttributes hostType)
        {
            Name = hostType.Name;
            UniqueId = hostType.UniqueId;
        }

        public string Name { get; set; }

        public string UniqueId { get; set; }

        /// <summary>
        /// The type's unique id, as selections of host types name it.
        /// </summary>
        public string Guid
        {
            get { return UniqueId; }
        }
    }
}
