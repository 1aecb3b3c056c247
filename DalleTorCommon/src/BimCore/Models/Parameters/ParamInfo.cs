using Autodesk.Revit.DB;

namespace DalleTor.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter that elements can be named or filtered by. Uid is "name-kind-guid-id", e.g.
    /// "ALL_MODEL_MARK-Instance--1--1001203" or "FM SortMark-InstanceShared-{guid}--1".
    /// </summary>
    public class ParamInfo
    {
        public string Uid { get; set; }

        public string Name { get; set; }

        public StorageType ParamStorageType { get; set; }
    }
}
