/*
 * Holds the connection settings of one part as a captioned UI group and decides which predefined
 * split applies. A nonzero stud number takes precedence. The offset from the end counts only when
 * no stud number is set and the offset is strictly above zero. IsSplitWithOffsetFromEndEnabled
 * uses the same stud-number test, so a view bound to it can disable the offset field while a stud
 * number is set.
 */
using System.Xml.Serialization;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using DalleTor.Utilities;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    public class PartConnectionSettings : UiGroupCaption
    { 
        private int _splitAtStudPossition;

        public double PartExtension { get; set; }

        /// <summary>
        /// Nonzero means split at a stud number. The setter raises IsSplitWithOffsetFromEndEnabled
        /// too, because that flag is derived from this value.
        /// </summary>
        public int SplitAtStudPossition
        {
            get => _splitAtStudPossition;
            set
            {
                _splitAtStudPossition = value;
                OnPropertyChanged();
                OnPropertyChanged("IsSplitWithOffsetFromEndEnabled");
            }
        }

        public  double Gap { get; set; }

        public  bool BuildInPlace { get; set; }

        public  bool ConnectToLinkedWall { get; set; }

        public  bool Excluded { get; set; }

        public double SplitWithOffsetFromEnd { get; set; }

        
        /// <summary>
        /// Left out of the XML, so only the settings are stored and not the caption.
        /// </summary>
        [XmlIgnore]
        public string DisplayName { get; set; } = "";
        
        public bool IsSplitWithOffsetFromEndEnabled => !HasPreDefinedSplitPositionByStudNumber();

        public bool HasPreDefinedSplitPositionByStudNumberOrOffset()
        {
            return HasPreDefinedSplitPositionByStudNumber() || HasPreDefinedSplitPositionWithOffsetFromEnd();
        }

        public bool HasPreDefinedSplitPositionByStudNumber()
        {
            return SplitAtStudPossition != 0;
        }

        public bool HasPreDefinedSplitPositionWithOffsetFromEnd()
        {
            // For example, stud 0 with offset 300 gives true. Stud 3 with offset 300 gives false,
            // and so does stud 0 with offset 0.
            return !HasPreDefinedSplitPositionByStudNumber() && DoubleUtilities.IsMoreAndNotEqual(SplitWithOffsetFromEnd, 0);
        }
    }
}
