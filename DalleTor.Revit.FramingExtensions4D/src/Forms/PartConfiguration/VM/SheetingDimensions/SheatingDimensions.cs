/*
 * Pairs a vertical and a horizontal sheet size and labels them for display. InitDisplayAttributes
 * picks localized captions, using the shorter horizontal and vertical captions when isPart is
 * true. It also sets the fixed image keys "2" for horizontal and "1" for vertical, which
 * MouseMoveChangeImageTabBase appends to image names when such a group is hovered. SheetDimensions
 * keeps raw width and length fields, and every read and write through Width, Length, GetWidth and
 * GetLength goes through its flip flag. AllowsDimensions checks whether a piece fits either way
 * round.
 */
using System.Xml.Serialization;
using DalleTor.Utilities;
using Ac.Mui;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SheetingDimensions
{
    public class SheatingDimensions
    {
        public SheetDimensions Vertical { get; set; } = new SheetDimensions();

        public SheetDimensions Horizontal { get; set; } = new SheetDimensions();

        public bool IncludeGaps { get; set; } = false;

        public void InitDisplayAttributes(bool isPart)
        {
            // The sheathing caption is the default, and for parts it is replaced by the plain
            // horizontal caption. The vertical group below follows the same pattern.
            Horizontal.DisplayName = Localization.GetString("globalCaptionHorizontalSheating");

            if (isPart)
            {
                Horizontal.DisplayName = Localization.GetString("globalCaptionHorizontal");
            }

            Horizontal.DisplayImage = "2";
            // An empty secondary key makes a hover show the plain 3D image, while the 2D image
            // still changes by key.
            Horizontal.DisplayImageSecondary = "";

            Vertical.DisplayName = Localization.GetString("globalCaptionVerticalSheating");

            if (isPart)
            {
                Vertical.DisplayName = Localization.GetString("globalCaptionVertical");
            }

            Vertical.DisplayImage = "1";
            Vertical.DisplayImageSecondary = "";
        }
    }

    public class SheetDimensions : UiGroupCaption
    {
        private double _width;
        private double _length;

        /// <summary>
        /// While flipped, Width and Length swap, for reading and for writing. For example, width
        /// 1250 and length 2500, flipped, read as Width 2500 and Length 1250.
        /// </summary>
        public double Width
        {
            get
            {
                if (DimensionsFlipped)
                {
                    return _length;
                }

                return _width;
            }
            set
            {
                if (DimensionsFlipped)
                {
                    _length = value;
                }
                else
                {
                    _width = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike Width, this adds a gap to the flip-resolved side. Example: width 1250, length
        /// 2500 and gap 10 give 1260 unflipped and 2510 flipped. GetLength mirrors this.
        /// </summary>
        public double GetWidth(double gapSize = 0)
        {
            if (DimensionsFlipped)
            {
                return _length + gapSize;
            }

            return _width + gapSize;
        }

        public double Length
        {
            get
            {
                if (DimensionsFlipped)
                {
                    return _width;
                }

                return _length;
            }
            set
            {
                if (DimensionsFlipped)
                {
                    _width = value;
                }
                else
                {
                    _length = value;
                }
            }
        }

        public double GetLength(double gapSize = 0)
        {
            if (DimensionsFlipped)
            {
                return _width + gapSize;
            }

            return _length + gapSize;
        }

        /// <summary>
        /// The flip state is not written to XML. The serializer reads Width and Length through this
        /// flag, so a copy saved while flipped stores the swapped values and reloads them as
        /// unflipped raw values.
        /// </summary>
        [XmlIgnore]
        private bool DimensionsFlipped { get; set; }

        /// <summary>
        /// Sets the state rather than toggling it, so repeated calls with true keep a single swap;
        /// callers pass false to restore.
        /// </summary>
        internal void Flip(bool flip)
        {
            DimensionsFlipped = flip;
        }

        /// <summary>
        /// Accepts length by width either way round, with equality counting as a fit. Because both
        /// orientations are tested, the flip state does not change the result. With Length 2500 and
        /// Width 1250, (1250, 2500) passes on the second test.
        /// </summary>
        internal bool AllowsDimensions(double length, double width)
        {
            if (DoubleUtilities.IsLessOrEqual(length, Length) && DoubleUtilities.IsLessOrEqual(width, Width))
            {
                return true;
            }

            if (DoubleUtilities.IsLessOrEqual(length, Width) && DoubleUtilities.IsLessOrEqual(width, Length))
            {
                return true;
            }

            return false;
        }
    }
}
