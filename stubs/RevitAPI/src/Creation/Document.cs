// Stand-in for Revit's API (RevitAPI.dll): the creation side of a document (Document.Create), which places family instances.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural = 0,
        Beam = 1,
        Brace = 2,
        Column = 3,
        Footing = 4,
        UnknownFraming = 5,
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public Autodesk.Revit.Creation.Document Create
        {
            get { return new Autodesk.Revit.Creation.Document(this); }
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        private readonly Autodesk.Revit.DB.Document _document;

        internal Document(Autodesk.Revit.DB.Document document)
        {
            _document = document;
        }

        /// <summary>An instance standing at the point, hosted by nothing.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
        {
            return NewFamilyInstance(location, symbol, null, null, structuralType);
        }

        /// <summary>An instance at the point in its host, such as a door in a wall, on the level.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, StructuralType structuralType)
        {
            _document.EnsureModifiable();
            if (!symbol.IsActive)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active.");

            var instance = _document.AddElement(new FamilyInstance
            {
                Symbol = symbol,
                Host = host,
                Name = symbol.Name,
                Category = symbol.Category ?? symbol.Family?.FamilyCategory,
                LevelId = level?.Id ?? ElementId.InvalidElementId,
            });
            instance.Location = new LocationPoint(location);
            return instance;
        }
    }
}
