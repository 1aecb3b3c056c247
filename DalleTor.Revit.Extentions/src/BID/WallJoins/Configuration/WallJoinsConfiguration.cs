using System.Drawing;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.UI;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.BID.WallJoins.Configuration
{
    /// <summary>
    /// At which ends of the selected walls the allow command allows the joins; saved as XML in the
    /// user's folder.
    /// </summary>
    public class WallJoinsConfiguration
    {
        public const string FileName = "WallJoinsConfiguration.xml";

        public bool AllowAtStart { get; set; } = true;

        public bool AllowAtEnd { get; set; } = true;

        /// <summary>
        /// Whether the joins are to be allowed at the wall's end 0 (start) or 1 (end).
        /// </summary>
        public bool AllowsAt(int end)
        {
            return end == 0 ? AllowAtStart : AllowAtEnd;
        }

        /// <summary>
        /// The saved configuration, or both ends when none is saved.
        /// </summary>
        public static WallJoinsConfiguration Load()
        {
            return ApplicationData.DeserializeXml(typeof(WallJoinsConfiguration), FileName) as WallJoinsConfiguration
                ?? new WallJoinsConfiguration();
        }

        /// <summary>
        /// Shows the joins configuration; OK saves it, Cancel leaves it as it was.
        /// </summary>
        public static DialogResult ShowConfigurationForm(UIApplication uiApp, string title)
        {
            WallJoinsConfiguration configuration = Load();

            using (var form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(300, 110);

                var checkBoxStart = new CheckBox { Name = "checkBoxStart", Text = Localization.GetString("globalCaptionSWAllowJoinsAtStart"), Checked = configuration.AllowAtStart, Location = new Point(12, 12), AutoSize = true };
                var checkBoxEnd = new CheckBox { Name = "checkBoxEnd", Text = Localization.GetString("globalCaptionSWAllowJoinsAtEnd"), Checked = configuration.AllowAtEnd, Location = new Point(12, 38), AutoSize = true };
                var buttonOk = new Button { Name = "buttonOk", Text = Localization.GetString("globalOK"), DialogResult = DialogResult.OK, Location = new Point(132, 75) };
                var buttonCancel = new Button { Name = "buttonCancel", Text = Localization.GetString("globalCancel"), DialogResult = DialogResult.Cancel, Location = new Point(213, 75) };

                form.Controls.AddRange(new Control[] { checkBoxStart, checkBoxEnd, buttonOk, buttonCancel });
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    configuration.AllowAtStart = checkBoxStart.Checked;
                    configuration.AllowAtEnd = checkBoxEnd.Checked;
                    ApplicationData.SerializeXml(configuration, FileName);
                }

                return result;
            }
        }
    }
}
