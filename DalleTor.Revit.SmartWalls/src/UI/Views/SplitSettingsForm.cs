/*
 * Dialog for the vertical split settings, with four rows of a label and an input. The constructor
 * converts the stored lengths from internal units to text in the document's display units. On OK
 * the texts are parsed back and checked. When every value passes, they are written into the same
 * SplitSettings instance the caller passed in. When any value fails, the form stays open. Cancel
 * writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using DalleTor.Revit.SmartWalls.Classes.SplitWalls;
using DalleTor.Revit.UnitUtilities;

namespace DalleTor.Revit.SmartWalls.UI.Views
{
    /// <summary>
    /// Edits the vertical split settings, the lengths in the document's units; OK takes the
    /// values only when all of them are valid.
    /// </summary>
    public class SplitSettingsForm : Form
    {
        private readonly Document _doc;
        private readonly SplitSettings _settings;
        private readonly TextBox _panelLength = new TextBox();
        /// <summary>
        /// The range is 1 to 1000 splits. DecimalPlaces keeps its default of 0, so the value is a
        /// whole number.
        /// </summary>
        private readonly NumericUpDown _numberOfSplits = new NumericUpDown { Minimum = 1, Maximum = 1000 };
        private readonly TextBox _gap = new TextBox();
        private readonly TextBox _minimalDistance = new TextBox();

        /// <summary>
        /// Because ButtonOk has DialogResult OK, the modal form closes after the Click handler
        /// runs, unless the handler resets DialogResult.
        /// </summary>
        public Button ButtonOk { get; } = new Button { DialogResult = DialogResult.OK };
        public Button ButtonCancel { get; } = new Button { DialogResult = DialogResult.Cancel };

        public SplitSettingsForm(Document doc, SplitSettings settings)
        {
            _doc = doc;
            _settings = settings;
            Text = Localization.GetString("cOpenSplitSettings");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(360, 170);
            AcceptButton = ButtonOk;
            CancelButton = ButtonCancel;

            AddRow(0, Localization.GetString("labelPanelLengthSplitSpacing"), _panelLength);
            AddRow(1, Localization.GetString("labelNumberOfSplits"), _numberOfSplits);
            AddRow(2, Localization.GetString("labelSplitGap"), _gap);
            AddRow(3, Localization.GetString("labelMinimalDistanceFromEnd"), _minimalDistance);
            ButtonOk.Text = Localization.GetString("buttonOk");
            ButtonOk.SetBounds(190, 135, 75, 25);
            ButtonCancel.Text = Localization.GetString("buttonCancel");
            ButtonCancel.SetBounds(275, 135, 75, 25);
            Controls.Add(ButtonOk);
            Controls.Add(ButtonCancel);

            _panelLength.Text = MyUnit.ConvertLengthFromApiToVisibleStringValue(settings.PanelLength, doc);
            // Math.Max raises a stored 0 or negative count to 1, because NumericUpDown throws when
            // Value is below Minimum.
            _numberOfSplits.Value = Math.Max(1, settings.NumberOfSplits);
            _gap.Text = MyUnit.ConvertLengthFromApiToVisibleStringValue(settings.Gap, doc);
            _minimalDistance.Text = MyUnit.ConvertLengthFromApiToVisibleStringValue(settings.MinimalDistanceFromEnd, doc);
            ButtonOk.Click += ButtonOk_Click;
        }

        /// <summary>
        /// Row r puts its label at y = 13 + 30r and its input at y = 10 + 30r. For example, row 3
        /// puts the input at y = 100, ending at 120, which is above the buttons at y = 135.
        /// </summary>
        private void AddRow(int row, string label, Control control)
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(10, 13 + row * 30, 220, 20) });
            control.SetBounds(240, 10 + row * 30, 110, 20);
            Controls.Add(control);
        }

        /// <summary>
        /// The panel length must be above zero, the gap and the distance not below; otherwise the
        /// form stays open.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                double panelLength = ToApi(_panelLength.Text);
                double gap = ToApi(_gap.Text);
                double minimalDistance = ToApi(_minimalDistance.Text);
                // For example, a panel length of "0" fails the check, while a gap of "0" passes.
                if (panelLength > 0 && gap >= 0 && minimalDistance >= 0)
                {
                    _settings.PanelLength = panelLength;
                    // The decimal value from the spinner is cast to int. With no decimal places
                    // this cast loses nothing.
                    _settings.NumberOfSplits = (int)_numberOfSplits.Value;
                    _settings.Gap = gap;
                    _settings.MinimalDistanceFromEnd = minimalDistance;
                    // Returning here keeps the OK result that ButtonOk set, so the form closes
                    // with the new values.
                    return;
                }
            }
            catch (FormatException)
            {
            }

            // Reached when a text does not parse (FormatException) or a value is out of range.
            // None cancels the close, so the user can correct the entry.
            DialogResult = DialogResult.None;
        }

        private double ToApi(string text)
        {
            // Parses the text as a length in the document's display units and returns it in the
            // internal units that SplitSettings stores.
            return MyUnit.ConvertToApiFromVisibleStringValue(text, _doc, UnitType.UT_Length);
        }
    }
}
