/*
 * Base class for tree-view tabs with two preview pictures, a 2D inner image and a 3D outer image,
 * that change while the mouse is over a settings group. Subclasses set BaseImagePath and
 * BaseImageName and then call SetDefaultImages. Each name is path plus base name plus "_2D" or
 * "_3D", then "_" and the group's image key when one is given, then ".png". MouseEnterCommand
 * swaps in the hovered UiGroupCaption's keyed images and MouseLeaveCommand restores the defaults.
 * Every image build reads the global host type and steel-tool state, so one tab can pick floor,
 * steel or wall folders.
 */
using System.Windows.Input;
using System.Xml.Serialization;
using DalleTor.CommonControls.UI.TreeConfiguration.Classes;
using DalleTor.Revit.FramingExtensions4D.Config;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderBase
    {
        /// <summary>
        /// Must be set before SetDefaultImages. Left empty, it yields bare file names such as
        /// Name_2D.png.
        /// </summary>
        public string BaseImagePath = "";
        public string BaseImageName = "";

        /// <summary>
        /// Both names are rebuilt from the current global state, so calling this again after that
        /// state changes picks the new folders.
        /// </summary>
        public void SetDefaultImages()
        {
            SetSecondaryImage("");
            SetPrimaryImage("");
        }

        private void SetSecondaryImage(string parameter)
        {
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                // Example: base name TConnectionTree_Tab1 with key T1 gives
                // TConnectionTree_Tab1_3D_T1.png. A key that is only whitespace counts as empty.
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D_" +parameter + ".png";
            }
            else
            {
                TabOutterImage = GetBaseImagePath() + BaseImageName + "_3D" + ".png";
            }
        }

        /// <summary>
        /// Swaps the images root inside BaseImagePath for a variant root. For example, on a
        /// non-wall host with the steel tool, ...Resources\Images\Tabs\T\ becomes
        /// ...Resources\ImagesFloorMetal\Tabs\T\. Paths under NonSheathingParts use that folder's
        /// own Images root and variants.
        /// </summary>
        private string GetBaseImagePath()
        {
            var imagesRootPath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images";
            
            if (BaseImagePath.Contains("NonSheathingParts"))
            {
                imagesRootPath = "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images";
                // Any host other than a wall takes the floor folders, choosing metal or wood by
                // tool.
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE_ENUM.WALL)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorMetal");
                    }
                    else
                    {
                        return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesFloorWood");     
                    }
                }


                // A wall host with the steel tool uses ImagesM. A wall host without it falls
                // through unchanged.
                if (GLOBAL_STATE.IsSteelTool())
                {
                    return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\ImagesM");
                }
            }
            else
            {
                if (GLOBAL_STATE.FRAME_HOST_TYPE != FRAME_HOST_TYPE_ENUM.WALL)
                {
                    if (GLOBAL_STATE.IsSteelTool())
                    {
                        return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorMetal");
                    }
                    else
                    {
                        return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesFloorWood");     
                    }
                }

                if (GLOBAL_STATE.IsSteelTool())
                {
                    return BaseImagePath.Replace(imagesRootPath, "pack://application:,,,/DalleTor.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\ImagesM");
                }
            }

            // Also reached when the path does not start with the expected root, since Replace then
            // changes nothing.
            return BaseImagePath;
        }

        private void SetPrimaryImage(string parameter)
        {
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                TabInnerImage =GetBaseImagePath() + BaseImageName + "_2D_" + parameter + ".png";
            }
            else
            {
                TabInnerImage = GetBaseImagePath()  + BaseImageName + "_2D" + ".png";
            }
        }

        private ICommand _mouseEnterCommand;

        [XmlIgnore]
        public ICommand MouseEnterCommand
        {
            get
            {
                // Built once on first read and cached, and the setter can replace it.
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new RelayCommandWithRS((param) =>
                    {
                        MouseEnter(param);
                    });
                }


                return _mouseEnterCommand;
            }
            set
            {
                _mouseEnterCommand = value;
            }
        }
        
        private ICommand _mouseLeaveCommand;

        [XmlIgnore]
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    _mouseLeaveCommand = new RelayCommandWithRS((param) =>
                    {
                        MouseLeave(param);
                    });
                }


                return _mouseLeaveCommand;
            }
            set
            {
                _mouseLeaveCommand = value;
            }
        }
        
        private void MouseEnter(object param)
        {
            try
            {
                // A null parameter, or one that is not a UiGroupCaption, leaves the images as they
                // are. An exception thrown after the 2D image is set leaves the 3D image
                // unchanged.
                if (param != null)
                {
                    var settings = param as UiGroupCaption;
                    if (settings != null)
                    {
                        // A blank key falls back to the default 2D image rather than keeping the
                        // previous keyed one.
                        if (!string.IsNullOrWhiteSpace(settings.DisplayImage))
                        {
                            SetPrimaryImage(settings.DisplayImage);
                        }
                        else
                        {
                            SetPrimaryImage("");
                        }
                        
                        if (!string.IsNullOrWhiteSpace(settings.DisplayImageSecondary))
                        {
                            SetSecondaryImage(settings.DisplayImageSecondary);
                        }
                        else
                        {
                            SetSecondaryImage("");
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        private void MouseLeave(object param)
        {
            // The parameter is ignored, and both images return to their defaults.
            SetDefaultImages();
        }
    }
}
