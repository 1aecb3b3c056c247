/*
 * Holds the settings that part and sheathing configurations share, and turns a part's connection
 * layout into a tab-visibility event for the view. HideUnusedTabs and Visibility are both kept out
 * of the XML. Setting either one calls OnVisibilityChanged, which publishes Visibility only when
 * hiding is on and a Visibility is set; otherwise it publishes an all-true VisibilitySettings.
 * VisibilitySettings is built either with every tab shown or from a part's metadata, and
 * VisibilityChangedEventArgs carries the result to subscribers.
 */
using System;
using System.Xml.Serialization;
using DalleTor.Repository.Configuration;
using DalleTor.Revit.FramingExtensions4D.Classes.Parts.Split.Modify;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// What part and sheathing configurations share: name, sheet dimensions, free-end and CNC
    /// nailing settings, and which connection tabs are shown for the part being modified.
    /// </summary>
    public abstract class PartOrSheathingConfigurationVmBase : BindableBase, IXmlConfiguration, IConfigurationName
    {
        /// <summary>
        /// Starts empty rather than null, so a new configuration binds with a blank name.
        /// </summary>
        private string _configurationName = "";
        private bool _hideUnusedTabs;
        private VisibilitySettings _visibility;

        public string ConfigurationName
        {
            get => _configurationName;
            set => SetProperty(ref _configurationName, value);
        }

        /// <summary>
        /// Each new instance gets a fresh Guid. XmlSerializer overwrites it through the public
        /// setter when the loaded XML holds one, so a loaded configuration keeps its saved value.
        /// </summary>
        public Guid GUID { get; set; } = Guid.NewGuid();

        public SheatingDimensions SheatingDimensionSettings { get; set; } = new SheatingDimensions();

        public FreeEndConnectionSettings FreeEndConnectionSettings { get; set; } = new FreeEndConnectionSettings();

        public CncNailingSettings CncNailingSettings { get; set; } = new CncNailingSettings();

        /// <summary>
        /// With it set, only the tabs Visibility names are shown.
        /// </summary>
        [XmlIgnore]
        public bool HideUnusedTabs
        {
            get => _hideUnusedTabs;
            set
            {
                // The event is raised only when SetProperty reports a change, so setting the same
                // flag again raises no second event.
                if (SetProperty(ref _hideUnusedTabs, value))
                    OnVisibilityChanged();
            }
        }

        [XmlIgnore]
        public VisibilitySettings Visibility
        {
            get => _visibility;
            // Unlike HideUnusedTabs, this setter raises the event on every assignment, even of the
            // same object or of null. With null, the event carries the all-true settings.
            set
            {
                _visibility = value;
                OnVisibilityChanged();
            }
        }

        public event EventHandler<VisibilityChangedEventArgs> VisibilityChanged;

        private void OnVisibilityChanged()
        {
            // Example: with HideUnusedTabs false and Visibility built from an interior part, every
            // tab is still sent as visible. Only when HideUnusedTabs is true and Visibility is
            // non-null are the part's own flags sent, so the argument built here is never null.
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(HideUnusedTabs && Visibility != null ? Visibility : new VisibilitySettings()));
        }

        /// <summary>
        /// Which tabs serve a part: those of the connections its wall has at its ends and of the
        /// side its layer is on. Without a part every tab is shown.
        /// </summary>
        public class VisibilitySettings
        {
            public VisibilitySettings()
            {
                // This is the fallback used when tabs are not hidden: all thirteen flags are true.
                IsLConnectionVisible = IsLConnectionOuterCornerVisible = IsLConnectionInnerCornerVisible = true;
                IsVConnectionVisible = IsVConnectionOuterCornerVisible = IsVConnectionInnerCornerVisible = true;
                IsTConnectionVisible = IsEndConnectionVisible = IsStartEndConnectionVisible = true;
                IsFreeStartConnectionVisible = IsFreeEndConnectionVisible = true;
                IsInnerSheathingVisible = IsOuterSheathingVisible = true;
            }

            /// <summary>
            /// Each flag is read once from the metadata when this is built, and the properties are
            /// get-only. A change to the part therefore needs a new VisibilitySettings assigned to
            /// Visibility.
            /// </summary>
            public VisibilitySettings(ModifyPartSplit.PartMetadata partMetadata)
            {
                IsLConnectionVisible = partMetadata.IsPartOnWallWithLConnection();
                IsLConnectionOuterCornerVisible = partMetadata.IsPartOnWallWithOuterCornerLConnection();
                IsLConnectionInnerCornerVisible = partMetadata.IsPartOnWallWithInnerCornerLConnection();
                IsVConnectionVisible = partMetadata.IsPartOnWallWithVConnection();
                IsVConnectionOuterCornerVisible = partMetadata.IsPartOnWallWithOuterCornerVConnection();
                IsVConnectionInnerCornerVisible = partMetadata.IsPartOnWallWithInnerCornerVConnection();
                IsTConnectionVisible = partMetadata.IsPartOnWallWithTConnection();
                IsEndConnectionVisible = partMetadata.IsPartOnWallWithAnyEndConnection();
                IsStartEndConnectionVisible = partMetadata.IsPartOnWallWithStartOrEndConnection();
                IsFreeStartConnectionVisible = partMetadata.IsPartOnWallWithFreeStartConnection();
                IsFreeEndConnectionVisible = partMetadata.IsPartOnWallWithFreeEndConnection();
                // Exactly one of the two sheathing tabs is visible: interior parts show the inner
                // one, and exterior parts show the outer one.
                IsInnerSheathingVisible = !partMetadata.IsExterior;
                IsOuterSheathingVisible = partMetadata.IsExterior;
            }

            public bool IsLConnectionVisible { get; }
            public bool IsLConnectionOuterCornerVisible { get; }
            public bool IsLConnectionInnerCornerVisible { get; }
            public bool IsVConnectionVisible { get; }
            public bool IsVConnectionOuterCornerVisible { get; }
            public bool IsVConnectionInnerCornerVisible { get; }
            public bool IsTConnectionVisible { get; }
            public bool IsEndConnectionVisible { get; }
            public bool IsStartEndConnectionVisible { get; }
            public bool IsFreeStartConnectionVisible { get; }
            public bool IsFreeEndConnectionVisible { get; }
            public bool IsInnerSheathingVisible { get; }
            public bool IsOuterSheathingVisible { get; }
        }

        public class VisibilityChangedEventArgs : EventArgs
        {
            public VisibilityChangedEventArgs(VisibilitySettings visibilitySettings)
            {
                VisibilitySettings = visibilitySettings;
            }

            public VisibilitySettings VisibilitySettings { get; }
        }
    }
}
