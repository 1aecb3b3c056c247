// Stand-in for Revit's API (RevitAPI.dll): materials, their structural assets and the property sets that hold them.
namespace Autodesk.Revit.DB
{
    public enum MaterialAspect
    {
        Structural,
    }

    public enum StructuralAssetClass
    {
        Generic,
    }

    public partial class Material : Element
    {
        public Material()
        {
            Category = new Category(BuiltInCategory.OST_Materials, "Materials");
            foreach (var parameter in new[] { BuiltInParameter.ALL_MODEL_DESCRIPTION, BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, BuiltInParameter.ALL_MODEL_MARK,
                BuiltInParameter.ALL_MODEL_MANUFACTURER, BuiltInParameter.ALL_MODEL_MODEL, BuiltInParameter.ALL_MODEL_URL })
                AddParameter(parameter, StorageType.String);
        }

        public ElementId StructuralAssetId { get; private set; } = ElementId.InvalidElementId;

        public static ElementId Create(Document document, string name)
        {
            return document.CreateElement(new Material { Name = name }).Id;
        }

        public void SetMaterialAspectByPropertySet(MaterialAspect aspect, ElementId propertySetId)
        {
            Document.EnsureModifiable();
            // The aspect argument is ignored and the id always goes to StructuralAssetId, while
            // Revit sets the asset for the aspect it is given.
            StructuralAssetId = propertySetId;
        }
    }

    public partial class StructuralAsset
    {
        public StructuralAsset(string name, StructuralAssetClass assetClass)
        {
            // The asset class is dropped, while Revit's StructuralAsset keeps it as its
            // StructuralAssetClass property.
            Name = name;
        }

        public string Name { get; }
    }

    public partial class PropertySetElement : Element
    {
        private StructuralAsset _structuralAsset;

        public static PropertySetElement Create(Document document, StructuralAsset structuralAsset)
        {
            var propertySet = document.CreateElement(new PropertySetElement { _structuralAsset = structuralAsset, Name = structuralAsset.Name });
            propertySet.AddParameter(BuiltInParameter.PROPERTY_SET_NAME, StorageType.String, structuralAsset.Name);
            propertySet.AddParameter(BuiltInParameter.PHY_MATERIAL_PARAM_CLASS, StorageType.Integer);
            propertySet.AddParameter(BuiltInParameter.PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY, StorageType.Double);
            return propertySet;
        }

        public StructuralAsset GetStructuralAsset()
        {
            return _structuralAsset;
        }
    }
}
