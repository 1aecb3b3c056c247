// Stand-in for Revit's API (RevitAPI.dll): assemblies and their views, sheets, viewports and title blocks.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum AssemblyDetailViewOrientation
    {
        ElevationTop = 0,
        ElevationBottom = 1,
        ElevationLeft = 2,
        ElevationRight = 3,
        ElevationFront = 4,
        ElevationBack = 5,
        DetailSectionA = 6,
        DetailSectionB = 7,
        HorizontalDetail = 8,
    }

    /// <summary>
    /// This enum has no members in this stub, unlike Revit, which defines Attached and Free.
    /// </summary>
    public enum LeaderEndCondition
    {
    }

    public partial class View
    {
        public ElementId AssociatedAssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;
    }

    public partial class ViewSection : View
    {
    }

    public partial class ViewSchedule : View
    {
    }

    public partial class AssemblyInstance : Element
    {
        private List<ElementId> _memberIds;

        /// <summary>Groups the elements into a new assembly; each member then names it.</summary>
        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            // The naming category is ignored in this stub, whereas Revit uses it as the new
            // assembly's naming category.
            var assembly = document.CreateElement(new AssemblyInstance { _memberIds = assemblyMemberIds.ToList() });
            foreach (ElementId id in assemblyMemberIds)
                document.GetElement(id).AssemblyInstanceId = assembly.Id;
            return assembly;
        }

        public ICollection<ElementId> GetMemberIds()
        {
            return _memberIds.ToList();
        }
    }

    public static class AssemblyViewUtils
    {
        public static View3D Create3DOrthographic(Document document, ElementId assemblyInstanceId)
        {
            return CreateView(document, assemblyInstanceId, new View3D());
        }

        /// <summary>
        /// The orientation is ignored in this stub: every call gives the same kind of plain
        /// section, whereas Revit orients the detail section by it.
        /// </summary>
        public static ViewSection CreateDetailSection(Document document, ElementId assemblyInstanceId, AssemblyDetailViewOrientation direction)
        {
            return CreateView(document, assemblyInstanceId, new ViewSection());
        }

        public static ViewSchedule CreatePartList(Document document, ElementId assemblyInstanceId)
        {
            return CreateView(document, assemblyInstanceId, new ViewSchedule());
        }

        public static ViewSchedule CreateMaterialTakeoff(Document document, ElementId assemblyInstanceId)
        {
            return CreateView(document, assemblyInstanceId, new ViewSchedule());
        }

        public static ViewSheet CreateSheet(Document document, ElementId assemblyInstanceId, ElementId titleBlockId)
        {
            ViewSheet sheet = ViewSheet.Create(document, titleBlockId);
            sheet.AssociatedAssemblyInstanceId = assemblyInstanceId;
            return sheet;
        }

        private static T CreateView<T>(Document document, ElementId assemblyInstanceId, T view) where T : View
        {
            if (!(document.GetElement(assemblyInstanceId) is AssemblyInstance))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element is not an assembly instance.");
            view.AssociatedAssemblyInstanceId = assemblyInstanceId;
            return document.CreateElement(view);
        }
    }

    public partial class ViewSheet : View
    {
        /// <summary>A new sheet, with an instance of the title block type when one is given.</summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            var sheet = document.CreateElement(new ViewSheet());
            if (document.GetElement(titleBlockTypeId) is FamilySymbol titleBlock)
                document.CreateElement(new FamilyInstance { Symbol = titleBlock, Category = titleBlock.Category, Name = titleBlock.Name, OwnerViewId = sheet.Id });
            return sheet;
        }

        public ICollection<ElementId> GetAllViewports()
        {
            return new FilteredElementCollector(Document).OfClass(typeof(Viewport)).Cast<Viewport>().Where(v => v.SheetId == Id).Select(v => v.Id).ToList();
        }
    }

    public partial class Viewport : Element
    {
        public ElementId SheetId { get; private set; }
        public ElementId ViewId { get; private set; }

        /// <summary>A view goes on one sheet only; a sheet or a schedule is not placed as a viewport.</summary>
        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId)
        {
            return document.GetElement(viewSheetId) is ViewSheet
                && document.GetElement(viewId) is View view && !(view is ViewSheet) && !(view is ViewSchedule)
                && !new FilteredElementCollector(document).OfClass(typeof(Viewport)).Cast<Viewport>().Any(v => v.ViewId == viewId);
        }

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            if (!CanAddViewToSheet(document, viewSheetId, viewId))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The view cannot be added to the sheet.");
            return document.CreateElement(new Viewport { SheetId = viewSheetId, ViewId = viewId, OwnerViewId = viewSheetId });
        }
    }

    /// <summary>A schedule placed on a sheet; one schedule may go on many sheets.</summary>
    public partial class ScheduleSheetInstance : Element
    {
        public ElementId ScheduleId { get; private set; }

        public static ScheduleSheetInstance Create(Document document, ElementId viewSheetId, ElementId scheduleId, XYZ origin)
        {
            if (!(document.GetElement(viewSheetId) is ViewSheet) || !(document.GetElement(scheduleId) is ViewSchedule))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The schedule cannot be placed on the sheet.");
            return document.CreateElement(new ScheduleSheetInstance { ScheduleId = scheduleId, OwnerViewId = viewSheetId });
        }
    }
}
