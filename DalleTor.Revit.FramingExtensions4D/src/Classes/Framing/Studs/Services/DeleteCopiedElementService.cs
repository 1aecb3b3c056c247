/*
 * Deletes framing elements copied into frames' external additional elements, either every copy on
 * each host and frame found by the selection manager or only the copies the user picks. Both paths
 * remove the elements from the document, update the frame's copied-element repository, persist the
 * frame back onto its host's main layer and, unless the short-update setting is on, run that
 * frame's updater. An updater returning true stops processing at once with Cancelled. The
 * selection filter built here decides both what the user may pick and which picked studs are kept.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Linq;
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.SelectionFilter;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.External;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.Filters;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.FrameHost;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Studs.Services
{
    public class DeleteCopiedElementService
    {
        /// <summary>
        /// Clears all copied elements from each frame. A frame without external additional elements
        /// is skipped. An early Cancelled leaves later frames and hosts untouched.
        /// </summary>
        public static Result PromptToRestoreDeletedStuds(UIDocument uiDoc)
        {
            List<WallAndFrames> hostsToUpdate =
               FramedHostObjectSelectionManager.GetHostsAndFramesFromStudOrHost(
                   uiDoc.Document, uiDoc, "", false, false, false, false, false, true);


            foreach (WallAndFrames hostAndFrames in hostsToUpdate)
            {
                foreach (TotalFrame frame in hostAndFrames.Frames)
                {
                    if (frame.ExternalAdditionalFrameElements == null)
                    {
                        continue;
                    }

                    FrameDeleter.Delete(frame.ExternalAdditionalFrameElements.CopiedFrameElements, uiDoc.Document);

                    // The repository is replaced with a new one so the persisted frame no longer
                    // references the deleted elements.
                    frame.ExternalAdditionalFrameElements.CopiedFrameElements =
                        new CopiedFrameElementsRepository();
                    frame.PersistOn(hostAndFrames.FrameHost, frame.LayerInfo.MainLayer);

                    if (!GLOBAL_SETTINGS.UseShortUpdateWerePossible
                        && FramingUpdater.GetUpdaterForFrame(hostAndFrames.FrameHost, frame).UpdateFrame(frame, true))
                    {
                        return Result.Cancelled;
                    }
                }
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Accepts an element if any of the four filters accepts it: studs, openings, framed parts
        /// or parts in host objects.
        /// </summary>
        public static ISelectionFilter DeleteSelectedCopiedElementsFilter()
        {
            var studFilter = new FrameHostStudSelectionFilter();
            var openingFilter = new OpeningSelectionFilter();
            var infieldFrameFilter = new FramedPartSelectionFilter();
            var infieldHostfilter = new PartInHostObjectFilter();


            return new LogicalOrSelectionFilter(studFilter, openingFilter, infieldFrameFilter, infieldHostfilter);
        }

        /// <summary>
        /// Removes only chosen copied studs. Callers may pass host and stud pairs already gathered;
        /// otherwise the user is prompted with the filter above.
        /// </summary>
        public static Result PromptToRestoreSelectedDeletedStuds(
            UIDocument uiDoc,
            List<WallStudSelectionManager.FrameHostAndStudsWithFrame> hostsAndStudsWithFrames = null)
        {
            ISelectionFilter filter = DeleteSelectedCopiedElementsFilter();

            hostsAndStudsWithFrames = hostsAndStudsWithFrames ?? WallStudSelectionManager.GetSelectedStudsWithFramePairs(
                                          uiDoc,
                                          filter,
                                          FramingLocalizationUtils.GetString("messageSelectStudInAdditional"),
                                          null,
                                          false,
                                          true);

            // Flattens the first item of every stud tuple and keeps only elements that still exist
            // and pass the same filter used for picking.
            List<FamilyInstance> studsToRemoveList = hostsAndStudsWithFrames
                                                     .SelectMany(x => x.StudsInFrames.SelectMany(y => y.Item1))
                                                     .Where(x => x.IsValidObject && filter.AllowElement(x))
                                                     .ToList();


            if (!studsToRemoveList.Any())
            {
                return Result.Cancelled;
            }

            // The filtered studs are selected before the host lookup below runs.
            SelectionUtils.SelectElements(uiDoc, studsToRemoveList, false);

            foreach (WallAndFrames hostAndFrames in FramedHostObjectSelectionManager.GetHostsAndFramesFromStudOrHost(
                         uiDoc.Document,
                         uiDoc))
            {
                foreach (TotalFrame frame in hostAndFrames.Frames)
                {
                    if (frame.ExternalAdditionalFrameElements == null)
                    {
                        continue;
                    }

                    // Matching is by ElementId, not object identity. For example, if a frame holds
                    // copies 10, 11 and 12 and only 11 was picked, removedStuds holds just 11.
                    List<FamilyInstance>
                        removedStuds =
                            frame.ExternalAdditionalFrameElements.CopiedFrameElements.GetAllBeams(uiDoc.Document)
                                .Where(x => studsToRemoveList.Any(y => x.Id == y.Id)).ToList();


                    if (removedStuds?.Count == 0)
                    {
                        continue;
                    }

                    // Entries leave the repository before the elements are deleted, so the
                    // repository never lists a deleted element when it is persisted.
                    foreach (FamilyInstance item in removedStuds)
                    {
                        frame.ExternalAdditionalFrameElements.CopiedFrameElements.Remove(item);
                    }

                    FrameDeleter.Delete(removedStuds, uiDoc.Document);
                    frame.PersistOn(hostAndFrames.FrameHost, frame.LayerInfo.MainLayer);

                    if (!GLOBAL_SETTINGS.UseShortUpdateWerePossible
                        && FramingUpdater.GetUpdaterForFrame(hostAndFrames.FrameHost, frame).UpdateFrame(frame, true))
                    {
                        return Result.Cancelled;
                    }
                }
            }

            // Reached only when no updater cancels; a Cancelled return leaves the studs selected.
            SelectionUtils.ClearSelection(uiDoc);

            return Result.Succeeded;
        }
    }
}
