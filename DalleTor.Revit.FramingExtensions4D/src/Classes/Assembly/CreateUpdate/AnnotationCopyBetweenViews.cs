/*
 * Copies view-owned text notes, generic annotations, detail components and extra title blocks from
 * a source sheet into a destination view. Each copy is tagged in extensible storage with the
 * source sheet's UniqueId through CopiedElementFromViewToViewProvider. Before copying, earlier
 * copies are removed, so repeated runs don't stack duplicates. Removal finds copies only by that
 * stored tag, so elements placed in the destination by other means are left in place.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.CollectionExtensions;
using DalleTor.ElementUtils;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    public class AnnotationCopyBetweenViews
    {
        /// <summary>
        /// The tag written here on copy is the same mark DeleteCopiedViews later tests with
        /// HasInfo.
        /// </summary>
        readonly CopiedElementFromViewToViewProvider _copiedViewsPersistence;
        
        public AnnotationCopyBetweenViews()
        {
            _copiedViewsPersistence = new CopiedElementFromViewToViewProvider();
        }

        /// <summary>
        /// With the flag off it still deletes, so switching the option off clears copies made by an
        /// earlier run.
        /// </summary>
        public void Process(ViewSheet source, View destination, bool copyAnnotationViewsFromTemplate)
        {
            if (copyAnnotationViewsFromTemplate)
            {
                CopyAnnotationViews(source, destination);
                return;
            }

            DeleteCopiedViews(destination);
        }

        void CopyAnnotationViews(ViewSheet source, View destination)
        {
            try
            {
                //delete previously copied views if exists
                DeleteCopiedViews(destination);
                // A null destination has already reached DeleteCopiedViews, where the resulting
                // exception is swallowed by its empty catch.
                if (source != null && destination != null)
                {
                    // Title block ids are added to this same collection, so one CopyElements call
                    // copies both groups together.
                    ICollection<ElementId> elementsToCopy = GetAnnotationElementsFromView(source);

                    //Additional title blocks
                    GetAdditionalTitleBlocksFromView(source)
                        .ForEachExt(x => elementsToCopy.Add(x));
                    
                    //Copy annotation substructure from source view
                    ICollection<ElementId> newElements = ElementTransformUtils.CopyElements(source, elementsToCopy, destination, Transform.Identity, new CopyPasteOptions()); //Copy annotations to project view

                    // The new ids come from a view-to-view copy with the identity transform, so
                    // copies keep the source's sheet coordinates. Each one is tagged; an untagged
                    // copy would never be removed by a later DeleteCopiedViews.
                    CollectorUtils.GetElements(destination.Document, newElements)
                        .ForEach(x =>
                        {
                            _copiedViewsPersistence.SetValue(x,
                                new CopiedElementFromViewToViewInfo(source.UniqueId));
                        });
                }
            }
            catch (System.Exception ex)
            {
                // The error is only logged, so the caller carries on as if the copy had succeeded.
                DalleTor.Utilities.ErrorLogUtils.ErrorLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Runs two passes: annotation categories first, then extra title blocks. For a view that
        /// is not a sheet, `as ViewSheet` gives null and the second pass gets an empty list. One
        /// try covers both passes, so an exception in the first skips the second.
        /// </summary>
        void DeleteCopiedViews(View view)
        {
            try
            {
                //Delete annotation scructure
                DocumentUtils.DeleteElements(
                    GetAnnotationElementsFromView(view)
                        .Where(v =>
                            _copiedViewsPersistence.HasInfo(view.Document
                                .GetElement(v))).ToList(), view.Document);

                //Delete TB
                DocumentUtils.DeleteElements(
                    GetAdditionalTitleBlocksFromView(view as ViewSheet)
                        .Where(v =>
                            _copiedViewsPersistence.HasInfo(view.Document
                                .GetElement(v))).ToList(), view.Document);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scoping the collector to the view and OwnedByView limits results to view-specific
        /// elements, not model elements visible in the view.
        /// </summary>
        public static ICollection<ElementId> GetAnnotationElementsFromView(View ownerView)
        {
            FilteredElementCollector collector = new FilteredElementCollector(ownerView.Document, ownerView.Id);
            ElementFilter annotationElements = new ElementMulticategoryFilter(new List<BuiltInCategory> { BuiltInCategory.OST_TextNotes, BuiltInCategory.OST_GenericAnnotation, BuiltInCategory.OST_DetailComponents });
            return collector.OwnedByView(ownerView.Id).WherePasses(annotationElements).ToElementIds();
        }

        public static ICollection<ElementId> GetAdditionalTitleBlocksFromView(ViewSheet sheet)
        {
            // Covers a non-sheet view passed in through an `as ViewSheet` cast.
            if (sheet is null)
            {
                return new List<ElementId>();
            }
            //Additional title blocks
            ElementFilter titleBlocks = new ElementMulticategoryFilter(new List<BuiltInCategory> { BuiltInCategory.OST_TitleBlocks });
            // If a main title block is found, it is excluded; otherwise every title block on the
            // sheet counts as additional. Example: a sheet with three title block instances, one
            // of them main, returns two ids.
            FamilyInstance mainTB = SheetUtilities.GetTitleBlockInstance(sheet);
            if (mainTB != null)
            {
                // Exclude main title block instance.
                ExclusionFilter exFilter = new ExclusionFilter(new List<ElementId> { mainTB.Id } );
                titleBlocks = new LogicalAndFilter(titleBlocks, exFilter);
            }

            return new FilteredElementCollector(sheet.Document, sheet.Id).OwnedByView(sheet.Id)
                .WherePasses(titleBlocks).ToElementIds().ToList();
        }
    }

    /// <summary>
    /// Payload stored on each copied element, holding the UniqueId of the sheet it came from.
    /// </summary>
    public class CopiedElementFromViewToViewInfo
    {
        public CopiedElementFromViewToViewInfo()
        {

        }

        public CopiedElementFromViewToViewInfo(string originalViewUid)
        {
            OriginalViewUid = originalViewUid;
        }

        public string OriginalViewUid { get; set; }
    }
}
