// Stand-in for Revit's API (RevitAPI.dll): the layers of a wall type, exterior first, with its core.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment
    {
        None = 0,
        Structure = 1,
        Substrate = 2,
        Insulation = 3,
        Finish1 = 4,
        Finish2 = 5,
        Membrane = 6,
        StructuralDeck = 7,
    }

    public enum ShellLayerType
    {
        Exterior = 0,
        Interior = 1,
    }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
        public int LayerId { get; internal set; }
    }

    public partial class CompoundStructure
    {
        private List<CompoundStructureLayer> _layers;
        private int _firstCoreLayerIndex;
        private int _lastCoreLayerIndex;

        /// <summary>
        /// The layers from the exterior; the core runs from the first to the last Structure layer.
        /// </summary>
        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers)
        {
            var structure = new CompoundStructure();
            structure.SetLayers(layers);
            return structure;
        }

        public int LayerCount
        {
            get { return _layers.Count; }
        }

        public IList<CompoundStructureLayer> GetLayers()
        {
            return _layers.ToList();
        }

        public void SetLayers(IList<CompoundStructureLayer> layers)
        {
            _layers = layers.ToList();
            for (int i = 0; i < _layers.Count; i++)
                _layers[i].LayerId = i;
            var core = _layers.Select((l, i) => new { l, i }).Where(x => x.l.Function == MaterialFunctionAssignment.Structure).Select(x => x.i).ToList();
            _firstCoreLayerIndex = core.Count > 0 ? core.First() : 0;
            _lastCoreLayerIndex = core.Count > 0 ? core.Last() : _layers.Count - 1;
        }

        public double GetWidth()
        {
            return _layers.Sum(l => l.Width);
        }

        public double GetLayerWidth(int layerIndex)
        {
            return _layers[layerIndex].Width;
        }

        public MaterialFunctionAssignment GetLayerFunction(int layerIndex)
        {
            return _layers[layerIndex].Function;
        }

        public ElementId GetMaterialId(int layerIndex)
        {
            return _layers[layerIndex].MaterialId;
        }

        public int GetFirstCoreLayerIndex()
        {
            return _firstCoreLayerIndex;
        }

        public int GetLastCoreLayerIndex()
        {
            return _lastCoreLayerIndex;
        }

        /// <summary>
        /// The exterior side's boundary is the index of the first core layer, the interior side's
        /// that of the last.
        /// </summary>
        public int GetCoreBoundaryLayerIndex(ShellLayerType shellLayerType)
        {
            return shellLayerType == ShellLayerType.Exterior ? _firstCoreLayerIndex : _lastCoreLayerIndex;
        }
    }

    public partial class HostObjAttributes
    {
        private CompoundStructure _compoundStructure;

        public CompoundStructure GetCompoundStructure()
        {
            // This stub returns the stored instance, so edits to it change the type at once,
            // whereas Revit returns a copy that counts only once it is passed to
            // SetCompoundStructure.
            return _compoundStructure;
        }

        public void SetCompoundStructure(CompoundStructure structure)
        {
            Document?.EnsureModifiable();
            _compoundStructure = structure;
        }
    }
}
