/*
 * Captures one type's identity (family name, type name and UID) plus its width and depth. The
 * values come from a CommonTypeInfoBase, a SerializedType or separate arguments. Other type
 * records can then be matched against that identity.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class OriginalTypeInfoNotFoundInCurrentProject
    {
        /// <summary>
        /// Copies the five values when the object is built, so later changes to the source object's
        /// properties are not reflected here.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(
            CommonTypeInfoBase commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        public OriginalTypeInfoNotFoundInCurrentProject(DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        public OriginalTypeInfoNotFoundInCurrentProject(
            string typeFamilyName,
            string typeName,
            string typeUid,
            double width,
            double depth)
        {
            TypeFamilyName = typeFamilyName;
            TypeName = typeName;
            TypeUID = typeUid;
            Width = width;

            Depth = depth;
        }


        public string TypeName { get; set; }

        /// <summary>
        /// Has no setter, so the family name can be set only by a constructor, while the other four
        /// properties can still be reassigned.
        /// </summary>
        public string TypeFamilyName { get; }

        public string TypeUID { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        // MATCHING

        public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo)
        {
            // A null argument yields false. Otherwise all three identity strings must match
            // exactly, with case-sensitive ordinal ==. Width and Depth are ignored, so a record
            // with the same UID, name and family but other dimensions still matches.
            return
                commonTypeInfo is null
                ? false
                : commonTypeInfo.TypeName == TypeName && commonTypeInfo.TypeFamilyName == TypeFamilyName && commonTypeInfo.TypeUID == TypeUID;
        }

        /// <summary>
        /// Applies the same three-field rule to a SerializedType.
        /// </summary>
        public bool IsEqaulTo(
            DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes.SerializedType commonTypeInfo)
        {
            return
                commonTypeInfo is null
                ? false
                : commonTypeInfo.TypeName == TypeName && commonTypeInfo.TypeFamilyName == TypeFamilyName && commonTypeInfo.TypeUID == TypeUID;
        }
    }
}
