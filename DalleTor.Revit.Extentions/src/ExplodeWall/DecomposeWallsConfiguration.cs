using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.ExplodeWall
{
    /// <summary>
    /// The user's links from the layers of wall types to the wall types that replace them when a
    /// wall is decomposed, kept by type names in the user's DecomposeWallsConfiguration.xml.
    /// </summary>
    public class DecomposeWallsConfiguration
    {
        public const string FileName = "DecomposeWallsConfiguration.xml";

        public List<LayerLink> Links { get; set; } = new List<LayerLink>();

        /// <summary>
        /// The saved configuration, or an empty one.
        /// </summary>
        public static DecomposeWallsConfiguration Load()
        {
            return ApplicationData.DeserializeXml(typeof(DecomposeWallsConfiguration), FileName) as DecomposeWallsConfiguration ?? new DecomposeWallsConfiguration();
        }

        public void Save()
        {
            ApplicationData.SerializeXml(this, FileName);
        }

        public string FindLinkedWallTypeName(string wallTypeName, int layerIndex)
        {
            return Links.FirstOrDefault(l => l.WallTypeName == wallTypeName && l.LayerIndex == layerIndex)?.LinkedWallTypeName;
        }

        /// <summary>
        /// Links the layer to the wall type of that name; an empty name removes the link.
        /// </summary>
        public void SetLink(string wallTypeName, int layerIndex, string linkedWallTypeName)
        {
            Links.RemoveAll(l => l.WallTypeName == wallTypeName && l.LayerIndex == layerIndex);
            if (!string.IsNullOrEmpty(linkedWallTypeName))
            {
                Links.Add(new LayerLink { WallTypeName = wallTypeName, LayerIndex = layerIndex, LinkedWallTypeName = linkedWallTypeName });
            }
        }

        /// <summary>
        /// The wall type of the wall type's document that the saved configuration links to the
        /// layer, or null.
        /// </summary>
        public static WallType GetLinkedWallType(WallType wallType, int layerIndex)
        {
            string name = Load().FindLinkedWallTypeName(wallType.Name, layerIndex);
            return name == null ? null : new FilteredElementCollector(wallType.Document).OfClass(typeof(WallType)).Cast<WallType>().FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// Shows the layers of the active document's layered wall types with their linked wall
        /// types; OK saves the links.
        /// </summary>
        public static void ShowConfigurationForm(UIApplication uiApp, string title, int width)
        {
            var configuration = Load();
            using (var form = new DecomposeWallsConfigurationForm(uiApp.ActiveUIDocument.Document, configuration))
            {
                form.Text = title;
                form.Width = width;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    configuration.Save();
                }
            }
        }
    }

    /// <summary>
    /// One layer of a wall type and the wall type that replaces it.
    /// </summary>
    public class LayerLink
    {
        public string WallTypeName { get; set; }
        public int LayerIndex { get; set; }
        public string LinkedWallTypeName { get; set; }
    }
}
