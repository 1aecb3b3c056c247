/*
 * Records type replacements, by UID or from a serialized type to a replacement, then persists
 * them.
 */
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes.FixTypes
{
    public interface IReplaceTypesInConfigurations
    {
        void TypeIsChangingFromTo(string fromUid, string toUid);
        void TypeIsChangingFromTo(SerializedType from, ITypeUIDAndUpdate to);
        void PersistChanges();
    }
}
