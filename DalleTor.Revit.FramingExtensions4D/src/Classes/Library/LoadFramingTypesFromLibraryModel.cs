using System.Collections.Generic;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    /// <summary>
    /// The catalogue picker's choices kept between runs in the user's settings: the company
    /// folders and the overwrite-parameters option.
    /// </summary>
    public class LoadFramingTypesFromLibraryModel
    {
        public const string FileName = "LoadFramingTypesFromLibrary.xml";

        public LoadFramingTypesFromLibraryModel()
        {
        }

        public LoadFramingTypesFromLibraryModel(List<MultiSelectItemWithBrowseCommandModel> customPaths, bool overwriteParameters)
        {
            CustomPaths = customPaths;
            OverwriteParameters = overwriteParameters;
        }

        public List<MultiSelectItemWithBrowseCommandModel> CustomPaths { get; set; }

        public bool OverwriteParameters { get; set; }

        public void Persist()
        {
            ApplicationData.SerializeXml(this, FileName);
        }

        /// <summary>
        /// The saved choices, or null when none are saved; each folder row shows its path, as
        /// after browsing.
        /// </summary>
        public static LoadFramingTypesFromLibraryModel GetPersisted()
        {
            var persisted = ApplicationData.DeserializeXml(typeof(LoadFramingTypesFromLibraryModel), FileName, true) as LoadFramingTypesFromLibraryModel;
            persisted?.CustomPaths?.ForEach(x => x.DisplayName = x.Item);
            return persisted;
        }
    }
}
