/*
 * Revit external command that builds a Core from the running application and calls Core.Start with
 * ModifyElements only when StartProtected returns true; any other outcome returns Cancelled.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Ac.Gui.Forms;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.UValue.Commands
{
    /// <summary>
    /// With TransactionMode.Manual, Revit opens no transaction for this command, so any model
    /// change must open its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    [Regeneration(RegenerationOption.Manual)]
    public class ModifyElements : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            try
            {
                var core = new Core(commandData.Application);
                if (core.StartProtected())
                {
                    return core.Start(Core.Command.ModifyElements);
                }
            }
            catch (Exception e)
            {
                // The exception is passed to ExceptionHandler.Show and not rethrown, so execution
                // falls through to Cancelled.
                ExceptionHandler.Show(e);
            }
            return Result.Cancelled;

        }
    }
}
