namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes
{
    /// <summary>
    /// The member type of one layer of a connection, saved by its family, name and unique id.
    /// </summary>
    public class SerializedType : CommonTypeInfoBase
    {
        public CommonTypeInfoBase ToCommonTypeInfoBase()
        {
            return new CommonTypeInfoBase
            {
                TypeName = TypeName,
                TypeFamilyName = TypeFamilyName,
                TypeUID = TypeUID,
                Width = Width,
                Depth = Depth
            };
        }
    }
}
