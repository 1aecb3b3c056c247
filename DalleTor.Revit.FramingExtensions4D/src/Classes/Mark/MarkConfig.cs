using System.Collections.ObjectModel;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// The parameters whose values make up a stud's mark, in order.
    /// </summary>
    public class MarkConfig
    {
        public ObservableCollection<MarkParameter> StudsMarkParameters { get; set; } = new ObservableCollection<MarkParameter>();

        /// <summary>
        /// One parameter of the mark and the text put before its value.
        /// </summary>
        public class MarkParameter
        {
            public string ParameterName { get; set; }

            public string Prefix { get; set; }
        }
    }
}
