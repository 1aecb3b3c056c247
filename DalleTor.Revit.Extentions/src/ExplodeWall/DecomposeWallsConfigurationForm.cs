/*
 * Builds a dialog for editing a DecomposeWallsConfiguration. A list shows one row for each layer
 * of each multi-layer wall type in the document, and a drop-down holds every wall type name.
 * Selecting a row shows that layer's current link in the drop-down. Changing the drop-down writes
 * the link straight into the configuration object, so edits happen before OK, and the caller
 * decides whether to save.
 */
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using DalleTor.Revit.UnitUtilities;

namespace DalleTor.Revit.Extentions.ExplodeWall
{
    /// <summary>
    /// Lists the layers of the document's layered wall types; the wall type chosen below is
    /// linked to the selected layer.
    /// </summary>
    public class DecomposeWallsConfigurationForm : Form
    {
        private readonly DecomposeWallsConfiguration _configuration;
        private readonly ListBox _listLayers = new ListBox { Name = "listLayers", Dock = DockStyle.Fill };
        private readonly ComboBox _comboWallTypes = new ComboBox { Name = "comboWallTypes", Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public DecomposeWallsConfigurationForm(Document doc, DecomposeWallsConfiguration configuration)
        {
            _configuration = configuration;
            Height = 450;
            StartPosition = FormStartPosition.CenterScreen;

            // Sorted by name, this one list feeds both the layer rows and the drop-down, so both
            // appear in name order.
            var wallTypes = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().OrderBy(t => t.Name).ToList();
            // Types without a compound structure or with one layer are left out, as CommandRunner
            // skips such walls too.
            foreach (WallType wallType in wallTypes.Where(t => t.GetCompoundStructure()?.LayerCount > 1))
            {
                CompoundStructure structure = wallType.GetCompoundStructure();
                for (int i = 0; i < structure.LayerCount; i++)
                {
                    // The shown number counts from 1 while LayerIndex stays 0-based: the first
                    // layer shows as 1 and is linked under index 0. The width is shown in the
                    // document's display units.
                    string text = wallType.Name + ": " + Localization.GetString("globalCaptionLayer") + " " + (i + 1) + " (" + structure.GetLayerFunction(i) + ", " + MyUnit.ConvertLengthFromApiToVisibleStringValue(structure.GetLayerWidth(i), doc) + ")";
                    _listLayers.Items.Add(new LayerItem(wallType.Name, i, text));
                }
            }

            // This empty first entry stands for no link: choosing it passes an empty name to
            // SetLink, which removes the layer's link.
            _comboWallTypes.Items.Add("");
            _comboWallTypes.Items.AddRange(wallTypes.Select(t => (object)t.Name).ToArray());
            // Setting SelectedItem raises the drop-down's handler, which for a listed name sets
            // the same link again, so viewing a row leaves its link unchanged.
            _listLayers.SelectedIndexChanged += (s, e) => _comboWallTypes.SelectedItem = SelectedLayer == null ? "" : _configuration.FindLinkedWallTypeName(SelectedLayer.WallTypeName, SelectedLayer.LayerIndex) ?? "";
            _comboWallTypes.SelectedIndexChanged += (s, e) =>
            {
                // Drop-down changes made while no row is selected are ignored.
                if (SelectedLayer != null)
                {
                    _configuration.SetLink(SelectedLayer.WallTypeName, SelectedLayer.LayerIndex, _comboWallTypes.SelectedItem as string);
                }
            };

            // The buttons carry their DialogResult, so a click closes the modal dialog with that
            // result without a handler.
            var buttonOk = new Button { Name = "buttonOk", Text = Localization.GetString("globalCaptionOk"), DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var buttonCancel = new Button { Name = "buttonCancel", Text = Localization.GetString("globalCaptionCancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(buttonOk);
            buttons.Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            Controls.Add(_listLayers);
            Controls.Add(_comboWallTypes);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Null while no row is selected.
        /// </summary>
        private LayerItem SelectedLayer
        {
            get { return _listLayers.SelectedItem as LayerItem; }
        }

        /// <summary>
        /// The ListBox shows each row by ToString, so _text is the row's caption.
        /// </summary>
        private class LayerItem
        {
            public LayerItem(string wallTypeName, int layerIndex, string text)
            {
                WallTypeName = wallTypeName;
                LayerIndex = layerIndex;
                _text = text;
            }

            private readonly string _text;

            public string WallTypeName { get; }
            public int LayerIndex { get; }

            public override string ToString()
            {
                return _text;
            }
        }
    }
}
