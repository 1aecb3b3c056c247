/*
 * Backs a modeless window for picking a part to split and keeps its sheathing placement direction
 * between sessions. ShowSpliPartForm loads the saved direction from an XML file in application
 * data, creates the window bound to this instance, parents it to the Revit window and shows it on
 * top. The static form field is what stops a second window from opening. On close, FormClosing
 * clears that field, writes this instance back to the same file and sends an Escape key press.
 */
using System.ComponentModel;
using System.Windows.Input;
using System.Xml.Serialization;
using DalleTor.Common.UI;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using Ac.Mui;
using DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using DalleTor.Wpf.Extensions.Base;
using WindowsInput;
using WindowsInput.Native;
using Window = System.Windows.Window;

namespace DalleTor.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SpliSinglePart
{
    public class SplitSingleVM
    {
        
        private HorizontalSheathingDirection horizontalSheatingPlacementDirection;
        [XmlIgnore]
        public static HorizontalSheathingDirection LastPickedHorizontalSheatingPlacementDirection;
        
        public HorizontalSheathingDirection HorizontalSheatingPlacementDirection
        {
            get => horizontalSheatingPlacementDirection;
            set
            {
                horizontalSheatingPlacementDirection = value;
                // Every assignment also updates the static copy, including the one made while
                // loading saved settings.
                LastPickedHorizontalSheatingPlacementDirection = value;
            }
        }

        [XmlIgnore]
        public ICommand CloseCommand
        {
            get
            {
                // A new command is built on each read, and its parameter must be a Window or the
                // cast throws.
                return new RelayCommandWithRS(o =>
                {
                    var win = (Window)o;
                    win.Close();
                });
            }
        }

        [XmlIgnore] public static SpliSinglePartForm modelessSplitForm;
        
       
         public bool ShowSpliPartForm()
        {
            if (!IsFormShowing())
            {
                // Any failure reading or parsing the settings file is swallowed, and the current
                // direction stays unchanged.
                try
                {
                    var loadedSettings = DalleTor.Utilities.AppDomainUtils.ApplicationData
                        .DeserializeXml(typeof(SplitSingleVM), "SplitSingleWindowDataSettings.xml") as SplitSingleVM;

                    if (loadedSettings != null)
                    {
                        HorizontalSheatingPlacementDirection = loadedSettings.HorizontalSheatingPlacementDirection;
                    }
                }
                catch
                {
                }

                modelessSplitForm = new SpliSinglePartForm()
                {
                   DataContext = this,
                    
                    Title =  Localization.GetString("globalMessageSelectPartToSplit"),
                };
               
                RevitOwnerWindowHandler.SetOwner(modelessSplitForm);

                // Without this handler the static field would never be cleared, IsFormShowing
                // would stay true and the form could not be opened again.
                modelessSplitForm.Closing += FormClosing;
                modelessSplitForm.Topmost = true;
                modelessSplitForm.Show();
                return true;
            }

            return false;
        }
         
         public static bool IsFormShowing()
         {
             return modelessSplitForm != null;
         }
         
         public void Close()
         {
             if (IsFormShowing())
             {
                 modelessSplitForm.Close();
             }
         }

         public void FormClosing(object sender, CancelEventArgs e)
         {
             try
             {
                 var window = (Window)sender;
                 // The field is cleared before saving, so the form can be reopened even if the
                 // save throws.
                 modelessSplitForm = null;
                 DalleTor.Utilities.AppDomainUtils.ApplicationData.SerializeXml(this, "SplitSingleWindowDataSettings.xml");

                 // Runs only after a successful save, because a save failure jumps straight to the
                 // empty catch.
                 var sim = new InputSimulator();
                 sim.Keyboard.KeyPress(VirtualKeyCode.ESCAPE);
                
             }
             catch
             {
             }
         }
    }
}
