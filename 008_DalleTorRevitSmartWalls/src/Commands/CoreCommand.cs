using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.SmartWalls.Commands
{
    /// <summary>
    /// A ribbon command that runs its action through Core; the result stays Failed when the
    /// licence check stops Core before the action.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public abstract class CoreCommand : IExternalCommand
    {
        /// <summary>
        /// The case of Core.StartProtected that runs.
        /// </summary>
        protected abstract string Action { get; }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var core = new Core.Core { action = Action, message = message, elements = elements, Result = Result.Failed };
            Core.Core.uiApp = commandData.Application;
            core.Start();
            message = core.message;
            return core.Result;
        }
    }

    public class cModifyElements : CoreCommand { protected override string Action => "commandModifyElements"; }
    public class cDecomposeWallsConfiguration : CoreCommand { protected override string Action => "commandDecomposeWallsConfiguration"; }
    public class cDecomposeWallsLinkConfig : CoreCommand { protected override string Action => "cDecomposeWallsLinkConfig"; }
    public class cDecomposeWalls : CoreCommand { protected override string Action => "commandDecomoseWalls"; }
    public class cGapByType : CoreCommand { protected override string Action => "commandGapByTypeConfiguration"; }
    public class cConfiguration : CoreCommand { protected override string Action => "commandConfiguration"; }
    public class cCustomDisAllow : CoreCommand { protected override string Action => "commandCustomDisAllow"; }
    public class cCustomAllow : CoreCommand { protected override string Action => "commandCustomAllow"; }
    public class cChangeGap : CoreCommand { protected override string Action => "commandChangeGapToDefault"; }
    public class cOnClick : CoreCommand { protected override string Action => "commandOnClickShorten"; }
    public class cOnClickLengthen : CoreCommand { protected override string Action => "commandOnClickLengthen"; }
    public class cOnClickReverse : CoreCommand { protected override string Action => "commandOnClickReverse"; }
    public class cJoinWalls : CoreCommand { protected override string Action => "cJoinWalls"; }
    public class cShowModelessMenu : CoreCommand { protected override string Action => "cShowModelessMenu"; }
    public class cInterlockSplitMenu : CoreCommand { protected override string Action => "cInterlockSplitMenu"; }
    public class cInsertGravityPoints : CoreCommand { protected override string Action => "cInsertGravityPoints"; }
    public class cInsertOneGravityPoint : CoreCommand { protected override string Action => "cInsertOneGravityPoint"; }
}
