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

    /// <summary>
    /// Shows the Modify Walls browser of the selected walls.
    /// </summary>
    public class cModifyElements : CoreCommand
    {
        protected override string Action
        {
            get { return "commandModifyElements"; }
        }
    }

    /// <summary>
    /// Opens the configuration of the wall decomposition.
    /// </summary>
    public class cDecomposeWallsConfiguration : CoreCommand
    {
        protected override string Action
        {
            get { return "commandDecomposeWallsConfiguration"; }
        }
    }

    /// <summary>
    /// Opens the configuration of the wall types each layered type decomposes into.
    /// </summary>
    public class cDecomposeWallsLinkConfig : CoreCommand
    {
        protected override string Action
        {
            get { return "cDecomposeWallsLinkConfig"; }
        }
    }

    /// <summary>
    /// Decomposes the selected layered walls into one wall per layer.
    /// </summary>
    public class cDecomposeWalls : CoreCommand
    {
        protected override string Action
        {
            get { return "commandDecomoseWalls"; }
        }
    }

    /// <summary>
    /// Opens the join gap configuration by wall type.
    /// </summary>
    public class cGapByType : CoreCommand
    {
        protected override string Action
        {
            get { return "commandGapByTypeConfiguration"; }
        }
    }

    /// <summary>
    /// Opens the configuration of the wall joins.
    /// </summary>
    public class cConfiguration : CoreCommand
    {
        protected override string Action
        {
            get { return "commandConfiguration"; }
        }
    }

    /// <summary>
    /// Disallows the joins of the selected walls.
    /// </summary>
    public class cCustomDisAllow : CoreCommand
    {
        protected override string Action
        {
            get { return "commandCustomDisAllow"; }
        }
    }

    /// <summary>
    /// Allows the joins of the selected walls.
    /// </summary>
    public class cCustomAllow : CoreCommand
    {
        protected override string Action
        {
            get { return "commandCustomAllow"; }
        }
    }

    /// <summary>
    /// Sets the join gap of the selected walls back to its default.
    /// </summary>
    public class cChangeGap : CoreCommand
    {
        protected override string Action
        {
            get { return "commandChangeGapToDefault"; }
        }
    }

    /// <summary>
    /// Shortens the clicked wall at its join.
    /// </summary>
    public class cOnClick : CoreCommand
    {
        protected override string Action
        {
            get { return "commandOnClickShorten"; }
        }
    }

    /// <summary>
    /// Lengthens the clicked wall at its join.
    /// </summary>
    public class cOnClickLengthen : CoreCommand
    {
        protected override string Action
        {
            get { return "commandOnClickLengthen"; }
        }
    }

    /// <summary>
    /// Reverses the join of the clicked wall.
    /// </summary>
    public class cOnClickReverse : CoreCommand
    {
        protected override string Action
        {
            get { return "commandOnClickReverse"; }
        }
    }

    /// <summary>
    /// Joins the selected walls.
    /// </summary>
    public class cJoinWalls : CoreCommand
    {
        protected override string Action
        {
            get { return "cJoinWalls"; }
        }
    }

    /// <summary>
    /// Shows the modeless split menu.
    /// </summary>
    public class cShowModelessMenu : CoreCommand
    {
        protected override string Action
        {
            get { return "cShowModelessMenu"; }
        }
    }

    /// <summary>
    /// Shows the modeless interlock split menu.
    /// </summary>
    public class cInterlockSplitMenu : CoreCommand
    {
        protected override string Action
        {
            get { return "cInterlockSplitMenu"; }
        }
    }

    /// <summary>
    /// Inserts the gravity points of the selected elements.
    /// </summary>
    public class cInsertGravityPoints : CoreCommand
    {
        protected override string Action
        {
            get { return "cInsertGravityPoints"; }
        }
    }

    /// <summary>
    /// Inserts one gravity point for the selected elements.
    /// </summary>
    public class cInsertOneGravityPoint : CoreCommand
    {
        protected override string Action
        {
            get { return "cInsertOneGravityPoint"; }
        }
    }
}
