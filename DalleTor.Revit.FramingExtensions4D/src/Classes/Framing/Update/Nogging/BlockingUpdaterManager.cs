/*
 * Declares a stateless public class whose parameterless constructor does no work.
 */
using System.Security.Policy;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Nogging
{
    public class BlockingUpdaterManager
    {
        public BlockingUpdaterManager()
        {
        }
    }
}
