/*
 * Declares two Prism pub/sub event types without a payload, so subscribers receive a bare
 * notification carrying no data.
 */
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers
{
    public class SmartDetailsConfgurationViewCurrentCategoryChangedEvent : PubSubEvent
    {

    }
    public class SmartDetailsConfigurationGroupChangedEvent : PubSubEvent
    {
           
    }
}
