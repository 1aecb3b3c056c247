// Stand-in for Revit's API (RevitAPI.dll): framing members placed along a curve (Document.Create).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        /// <summary>A beam, brace or column instance that follows the curve.</summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            _document.EnsureModifiable();
            if (!symbol.IsActive)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active.");

            var instance = _document.AddElement(new FamilyInstance
            {
                Symbol = symbol,
                Name = symbol.Name,
                Category = symbol.Category ?? symbol.Family?.FamilyCategory,
                LevelId = level?.Id ?? ElementId.InvalidElementId,
            });
            instance.Location = new LocationCurve(instance, curve);
            return instance;
        }
    }
}
