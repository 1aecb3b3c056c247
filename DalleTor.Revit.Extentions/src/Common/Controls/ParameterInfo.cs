using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// A parameter shown as a column of an element browser.
    /// </summary>
    public class ParameterInfo
    {
        public ParameterInfo()
        {
        }

        /// <param name="name">The column's caption, the parameter's name.</param>
        /// <param name="key">The string table key the caption comes from.</param>
        public ParameterInfo(string name, StorageType storageType, string key)
        {
            Name = name;
            StorageType = storageType;
            Key = key;
        }

        public string Name { get; set; }

        public StorageType StorageType { get; set; }

        public string Key { get; set; }
    }
}
