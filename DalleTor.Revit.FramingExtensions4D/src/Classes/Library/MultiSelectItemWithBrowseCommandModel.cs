/*
 * A custom catalogue row whose Browse command opens a folder picker and stores the chosen path as
 * both Item and DisplayName. The command is created on first access and reused afterwards. The
 * captions and the command are XmlIgnore.
 */
using DalleTor.Wpf.Extensions.Base;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class MultiSelectItemWithBrowseCommandModel : MultiSelectItemModel<string>
    {
        private RelayCommand _browseCommand;

        [XmlIgnore]
        public RelayCommand BrowseCommand
        {
            get
            {
                // The command is created lazily, once per row, so bindings always receive the same
                // instance.
                if (_browseCommand == null)
                {
                    _browseCommand = new RelayCommand((x =>
                    {
                        var browsedFolder = BrowseForFolder();
                        // When the picker is cancelled, the row is left unchanged.
                        if (browsedFolder != null)
                        {
                            this.Item = browsedFolder;
                            this.DisplayName = browsedFolder;
                            // The Item setter raises no notification, so it is raised here.
                            // DisplayName raises its own.
                            OnPropertyChanged(nameof(Item));
                        }
                    }));
                }

                return _browseCommand;
            }
        }

        [XmlIgnore]
        public string SelectColumnCaption { get; set; }

        [XmlIgnore]
        public string DisplayColumnCaption { get; set; }


        private string BrowseForFolder()
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // The picker starts at the current path only if that folder exists. A blank or missing
            // path opens the picker's default location.
            if(Directory.Exists(Item))
            {
                folderBrowserDialog.SelectedPath = Item;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }


            return null;

        }
    }
}
