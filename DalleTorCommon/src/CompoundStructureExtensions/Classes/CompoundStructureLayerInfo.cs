using Autodesk.Revit.DB;

namespace DalleTor.CompoundStructureExtensions.Classes
{
    /// <summary>
    /// One layer of a compound structure: its index, exterior first, its function and width.
    /// </summary>
    public class CompoundStructureLayerInfo
    {
        public CompoundStructureLayerInfo(CompoundStructure structure, int index)
        {
            Index = index;
            Function = structure.GetLayerFunction(index);
            Width = structure.GetLayerWidth(index);
        }

        public int Index { get; }
        public MaterialFunctionAssignment Function { get; }
        public double Width { get; }
    }
}
