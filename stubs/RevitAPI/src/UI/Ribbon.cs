// Stand-in for Revit's API (RevitAPIUI.dll): the ribbon an add-in builds; it records tabs, panels, buttons and separators. Button images are System.Drawing images here, not WPF image sources.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public enum ContextualHelpType
    {
        Url = 3,
    }

    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }
    }

    public abstract partial class RibbonItemData
    {
        protected RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public System.Drawing.Image Image { get; set; }
        public System.Drawing.Image LargeImage { get; set; }
    }

    public partial class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public partial class PulldownButtonData : RibbonItemData
    {
        public PulldownButtonData(string name, string text) : base(name, text)
        {
        }
    }

    public abstract partial class RibbonItem
    {
        internal RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
            Image = data.Image;
            LargeImage = data.LargeImage;
        }

        public string Name { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public System.Drawing.Image Image { get; set; }
        public System.Drawing.Image LargeImage { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp contextualHelp)
        {
            ContextualHelp = contextualHelp;
        }
    }

    public partial class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public partial class PulldownButton : PushButton
    {
        private readonly List<PushButton> _items = new List<PushButton>();

        internal PulldownButton(PulldownButtonData data) : base(new PushButtonData(data.Name, data.Text, null, null) { ToolTip = data.ToolTip, Image = data.Image, LargeImage = data.LargeImage })
        {
        }

        /// <summary>Stand-in's own record: the buttons in order, null for a separator.</summary>
        public List<PushButton> Layout { get; } = new List<PushButton>();

        public PushButton AddPushButton(PushButtonData data)
        {
            var button = new PushButton(data);
            _items.Add(button);
            Layout.Add(button);
            return button;
        }

        public void AddSeparator()
        {
            Layout.Add(null);
        }

        public IList<PushButton> GetItems()
        {
            return _items.ToList();
        }
    }

    public partial class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();

        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;

        public RibbonItem AddItem(RibbonItemData data)
        {
            // Only push and pulldown button data are handled; any other kind fails the cast with
            // an InvalidCastException, while Revit also adds split buttons, combo boxes, text
            // boxes and other item kinds.
            RibbonItem item = data is PulldownButtonData pulldown ? new PulldownButton(pulldown) : (RibbonItem)new PushButton((PushButtonData)data);
            _items.Add(item);
            return item;
        }

        /// <summary>
        /// Empty body: unlike Revit, which places a separator in the panel, nothing is recorded
        /// here, not even in the panel's item list.
        /// </summary>
        public void AddSeparator()
        {
        }

        public IList<RibbonItem> GetItems()
        {
            return _items.ToList();
        }
    }

    public partial class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> _tabs = new Dictionary<string, List<RibbonPanel>>();

        /// <summary>Stand-in's own record: the tabs in the order they were made.</summary>
        public IEnumerable<string> RibbonTabs
        {
            get { return _tabs.Keys; }
        }

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.ContainsKey(tabName))
                throw new Autodesk.Revit.Exceptions.ArgumentException("A tab named " + tabName + " already exists.");
            _tabs[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_tabs.TryGetValue(tabName, out var panels))
                throw new Autodesk.Revit.Exceptions.ArgumentException("There is no tab named " + tabName + ".");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            if (!_tabs.TryGetValue(tabName, out var panels))
                throw new Autodesk.Revit.Exceptions.ArgumentException("There is no tab named " + tabName + ".");
            return panels.ToList();
        }
    }
}
