/*
 * Holds a GUID and name pair for XML serialization; setting GUID runs a static callback, then
 * tells the owning AssemblyViewConfigItem that tagging changed.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace DalleTor.Revit.FramingExtensions4D.Classes.WorkShop.VM
{
    public class GuidAndName : INotifyPropertyChanged
    {
        private string _GUID;

        private string _name;

        /// <summary>
        /// Kept out of XML so the owner back-reference isn't serialized; null until assigned.
        /// </summary>
        [XmlIgnore]
        public AssemblyViewConfigItem MyHost { get; set; }

        /// <summary>
        /// Static, so one callback is shared by every instance.
        /// </summary>
        [XmlIgnore]
        public static System.Action DoOnChangedGUID { get; set; }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                _GUID = value;

                if (GuidAndName.DoOnChangedGUID != null)
                {
                    GuidAndName.DoOnChangedGUID();
                }

                if (MyHost != null)
                {
                    MyHost.NotifyTaggingPropertyChanged();
                }
            }
        }

        public GuidAndName()
        {
        }

        /// <summary>
        /// Writes the fields directly, so neither the callback nor the host notification fires
        /// here.
        /// </summary>
        public GuidAndName(string guid, string name)
        {
            _GUID = guid;
            _name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
