/*
 * Loads WPF XAML resource dictionaries into a TreeConfigMainWindow and defines two classes that
 * describe framing configurations and host types for display and XML serialization.
 * TreeConfigWindowHelper merges template dictionaries into the window's resources so that keyed
 * templates in them can be found from the window. FrameConfigurationBase holds a configuration's
 * name, guid, type and structural material, and GetNone produces a NONE placeholder.
 * HostObjAttributesInfoExtended wraps a Revit host type, renders its preview into a small WPF
 * bitmap and tells the UI whether curtain wall settings apply. Members marked XmlIgnore are left
 * out of serialized XML and come back with their defaults after loading.
 */
using DalleTor.CommonControls.UI.TreeConfiguration;
using ConfigurationType = DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config.ConfigurationType;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Windows;

public static class TreeConfigWindowHelper
{
    public static void SetTemplateDictionaries(TreeConfigMainWindow window)
    {

        // Setting Source loads the XAML at once, so a pack URI that does not resolve throws here,
        // before any Add below has touched the window's resources.
        ResourceDictionary comboboxDict = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary headerTemplatesDict = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary templates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary configTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary TabTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary TabTemplatesSmartDetails = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\View\\TabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary JoinTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary tabTemplatesHip = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary tabTemplatesFra = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary CNCMarkingTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary NumberingSetupTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        ResourceDictionary trussNumberingTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute) };

        // When two merged dictionaries define the same key, WPF lookup takes the one added last,
        // so this order decides which template wins. Calling the method a second time merges
        // another copy of every dictionary.
        window.Resources.MergedDictionaries.Add(comboboxDict);
        window.Resources.MergedDictionaries.Add(headerTemplatesDict);
        window.Resources.MergedDictionaries.Add(templates);
        window.Resources.MergedDictionaries.Add(configTemplates);
        window.Resources.MergedDictionaries.Add(TabTemplates);
        window.Resources.MergedDictionaries.Add(TabTemplatesSmartDetails);
        window.Resources.MergedDictionaries.Add(JoinTemplates);
        window.Resources.MergedDictionaries.Add(tabTemplatesHip);
        window.Resources.MergedDictionaries.Add(tabTemplatesFra);
        window.Resources.MergedDictionaries.Add(CNCMarkingTemplates);
        window.Resources.MergedDictionaries.Add(NumberingSetupTemplates);
        window.Resources.MergedDictionaries.Add(trussNumberingTemplates);
    }

    /// <summary>
    /// Merges only the truss member mark templates. SetTemplateDictionaries already merges the same
    /// file as its last dictionary, so calling both leaves two copies, and lookup uses the later
    /// one.
    /// </summary>
    public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
    {
        ResourceDictionary trussNumberingTemplates = new ResourceDictionary()
        { Source = new Uri("pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", UriKind.RelativeOrAbsolute) };
        window.Resources.MergedDictionaries.Add(trussNumberingTemplates);
    }
}




namespace Ac.Revit.Framing4D.UI.ViewModels
{
    /// <summary>
    /// The parameterless constructor leaves every string null, Ct at its default and
    /// StrMaterialType at Wood. XmlSerializer starts from that state before it fills in the
    /// serialized members.
    /// </summary>
    public class FrameConfigurationBase
    {
        String _name;
        String _displayName;
        String _guid;

        ConfigurationType _ct;
        public ConfigurationType Ct { get => _ct; set => _ct = value; }
        public String Name { get => _name; set => _name = value; }

        /// <summary>
        /// Falls back to Name when no display name is set or it is only whitespace. For example,
        /// _displayName "  " with Name "Wall A" returns "Wall A". Because the property is
        /// XmlIgnore, a deserialized instance shows Name until DisplayName is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public String DisplayName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_displayName))
                {
                    return Name;
                }
                else return _displayName;
            }
            set
            {
                _displayName = value;
            }

        }
        public String Guid { get => _guid; set => _guid = value; }

        /// <summary>
        /// This is a public field, so XmlSerializer writes it alongside the properties. It stays
        /// Wood unless the constructor argument replaces it.
        /// </summary>
        public StructuralMaterialType StrMaterialType = StructuralMaterialType.Wood;

        public FrameConfigurationBase() { }

        public FrameConfigurationBase(String name, String guid, ConfigurationType configurationType, int structuralMaterialType, String displayName = null)
        {
            this._name = name;
            this._guid = guid;
            this.Ct = configurationType;
            try
            {
                this.StrMaterialType = (StructuralMaterialType)structuralMaterialType;
            }
            catch (Exception)
            {

            }
            this._displayName = displayName;
        }

        /// <summary>
        /// Builds a placeholder with guid "-1", type NONE and material value 0. Its name is the
        /// description of ConfigurationType.NONE, the same text GetNoneString returns.
        /// </summary>
        public static FrameConfigurationBase GetNone()
        {
            return new FrameConfigurationBase(GetNoneString(), "-1", ConfigurationType.NONE, 0, null);
        }

        public static String GetNoneString()
        {
            return DalleTor.Revit.FramingExtensions4D.Classes.Utils.EnumHellper.GetDescription(ConfigurationType.NONE);
        }
    }

    public class HostObjAttributesInfoExtended :
        DalleTor.Revit.FramingExtensions4D.FrameHost
        .HostObjAttributes.HostObjAttributesInfoBase
    {
        /// <summary>
        /// Frees the GDI bitmap handle created by Bitmap.GetHbitmap. The handle belongs to the
        /// caller and is separate from the managed Bitmap.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        [System.Xml.Serialization.XmlIgnore]
        public System.Windows.Media.Imaging.BitmapSource PreviewImage { get; set; }

        /// <summary>
        /// XmlSerializer creates instances through this constructor. It leaves FrameHostType and
        /// PreviewImage null.
        /// </summary>
        public HostObjAttributesInfoExtended() { }

        /// <summary>
        /// Not serialized, so after loading from XML this is null and IsCurtainWallSettingsVisible
        /// returns Collapsed.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public HostObjAttributes FrameHostType { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Visibility IsCurtainWallSettingsVisible
        {
            get
            {
                // Returns Visible only for a WallType whose Kind is Curtain. Basic or stacked
                // walls, other host types and a null host all give Collapsed.
                if (this.FrameHostType is WallType w && w.Kind == WallKind.Curtain)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Serialized, unlike FrameHostType, so this flag survives a save and load while the host
        /// type does not.
        /// </summary>
        public bool CurtainWallCenterlineIsInCoreLayer { get; set; }

        public HostObjAttributesInfoExtended(
            HostObjAttributes frameHostType,
            bool curtainWallCenterlineIsInCoreLayer)
            : base(frameHostType)
        {
            this.CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
            this.FrameHostType = frameHostType;

            // frameHostType must not be null. The 256x256 preview is scaled down to a 32x32
            // bitmap, and types without a preview leave PreviewImage null. The GDI handle and the
            // preview are released once the bitmap source holds its copy.
            var preview = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));

            if (preview != null)
            {
                IntPtr hBitmap = preview.GetHbitmap();
                // IntPtr.Zero means no palette is passed, and Int32Rect.Empty converts the whole
                // bitmap.
                this.PreviewImage =
                    System.Windows.Interop
                    .Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                    IntPtr.Zero, System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging
                    .BitmapSizeOptions.FromWidthAndHeight(32, 32));
                DeleteObject(hBitmap);
                preview.Dispose();
            }



        }
    }

}
