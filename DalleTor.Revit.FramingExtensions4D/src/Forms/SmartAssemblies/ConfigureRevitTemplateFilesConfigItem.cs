/*
 * Holds one template-file entry for a configuration form: a path, a selection flag and a display
 * title, with a Browse command bound from the UI. Browse shows a file picker through
 * TemplateFileUtils, starting from the current path. If a validator was given through
 * SetPathValidator, it checks the picked path before it is stored. Setting FullPath raises
 * PropertyChanged so bound views update. XML serialization keeps FullPath and IsSelected but skips
 * Title and Browse.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Xml.Serialization;

using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public class ConfigureRevitTemplateFilesConfigItem : INotifyPropertyChanged
    {
        private string _fullPath = "";
        private Func<string, bool> _validator;
        
        public string FullPath
        {
            get => _fullPath;
            set
            {
                _fullPath = value;
                // Raises the notification on every set, even when the value is unchanged.
                OnPropertyChanged("FullPath");
            }
        }
        
        public bool IsSelected { get; set; }


        [XmlIgnore]
        public string Title { get; set; }

        [XmlIgnore]
        public ICommand Browse 
        {
            get
            {
                // The command is built lazily on first read and then reused, unless the setter
                // replaces it; it can always execute.
                if (_browse == null)
                {
                    _browse = new RelayCommandWithRS((param) =>
                    {
                        BrowseForFile();
                    },
                    (param) =>
                    {
                        return true;
                    });
                }

                return _browse;
            }
            set { _browse = value; }
        }
        private ICommand _browse;

        private void BrowseForFile()
        {
            // Any exception from the picker or the validator is swallowed, leaving FullPath
            // unchanged.
            try
            {
                string path = TemplateFileUtils.BrowseForFile(FullPath);

                // A null result leaves FullPath unchanged, as does a path the validator rejects.
                if(path != null)
                {
                    if (_validator != null)
                    {
                        if (_validator(path))
                        {
                            FullPath = path;
                        }
                    }
                    else
                    {
                        FullPath = path;
                    }
                }
            }
            catch { }
        }

        public ConfigureRevitTemplateFilesConfigItem()
        {
            
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber removed after the null check
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Passing null removes validation, so any picked path is accepted.
        /// </summary>
        public void SetPathValidator(Func<string, bool> validator)
        {
            _validator = validator;
        }
    }
}
