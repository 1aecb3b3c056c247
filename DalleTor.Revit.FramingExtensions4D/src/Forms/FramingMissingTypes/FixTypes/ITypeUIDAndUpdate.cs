/*
 * A missing type's UID and its chosen replacement UID, with the names of both and an Update
 * against a document.
 */
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingMissingTypes.FixTypes
{
    public interface ITypeUIDAndUpdate
    {
        string TypeUID { get; set; }

        string NewTypeUID { get; set; }

        void Update(Document doc);

        string MissingTypeName { get; }

        string MissingTypeFamilyName { get; }

        string TypeName { get; }

        string TypeFamilyName { get; }
    }
}
