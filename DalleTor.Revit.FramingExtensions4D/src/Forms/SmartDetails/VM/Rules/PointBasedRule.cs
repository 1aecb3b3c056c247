/*
 * Point-based rules extend SDRule and enable the connection-type settings group box on
 * construction.
 */
using System.Xml.Serialization;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Docks;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules
{
    public class PointBasedRule : SDRule
    {

        public PointBasedRule()
        {
            ConnTypeSettings.EnabledGroupBox = true;
        }
    }
}
