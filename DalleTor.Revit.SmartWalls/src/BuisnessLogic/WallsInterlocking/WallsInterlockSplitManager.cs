/*
 * Pairs wall ends and passes each pair to the first rule that accepts it. AddInterlockForWallEnds
 * pairs ends that meet and have no interlock yet. UpdateWallEnd and ChangeGapsToDefault take pairs
 * that are already interlocked, found through the stored data and partner keys. A rule deletes
 * both walls and creates new ones, so within one run a dictionary maps old wall ids to their new
 * walls. Each later request resolves its walls through this dictionary before its rule runs. The
 * schema provider and wall creator are shared by every rule call, and a run succeeds when at least
 * one pair is handled.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.RepositoryProviders;
using DalleTor.Revit.SmartWalls.BuisnessLogic.Selection;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.UI.InterlockSplit;
using DalleTor.Revit.SmartWalls.UI.ViewModels.InterlockingViewModels;
using Prism.Events;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking
{
    /// <summary>
    /// Interlocks the ends of the selected walls with the walls they meet, and changes those
    /// interlocks later. Each pair of wall ends goes to the first rule whose Predicate takes it;
    /// the rule rebuilds both walls and stores on them what it did.
    /// </summary>
    public class WallsInterlockSplitManager
    {
        /// <summary>
        /// Plan distance within which two wall ends, both projected to elevation zero, count as the
        /// same point.
        /// </summary>
        private const double Tolerance = 1e-3;

        private readonly DocumentContainer _docH;
        private readonly InterlockingSplitSchemaProvider _schemaProvider = new InterlockingSplitSchemaProvider();
        private readonly WallByProfileByVectorsCreator _wallCreator;
        /// <summary>
        /// The in-line rule is the only one registered, so ends that meet at an angle match no rule
        /// and are skipped.
        /// </summary>
        private readonly List<IInterlockingRule> _rules = new List<IInterlockingRule> { new InLineWallsInterlockingRule() };

        public WallsInterlockSplitManager(DocumentContainer docH)
        {
            _docH = docH;
            _wallCreator = new WallByProfileByVectorsCreator(docH);
        }

        /// <summary>
        /// Gives each end of the selected walls that meets the end of another wall, and has no
        /// interlock yet, the teeth of the current configuration.
        /// </summary>
        public Result AddInterlockForWallEnds()
        {
            List<Wall> walls = GetSelectedWalls();
            // Null means the user abandoned the selection prompt; nothing is changed.
            if (walls == null)
            {
                return Result.Cancelled;
            }

            WallEndInterlockConfiguration config = new InterlockingSplitSettingsRepositoryProvider().GetCurrentConfiguration();
            return Run(FindMeetingEnds(walls), InterlockUpdateType.New, config);
        }

        /// <summary>
        /// Changes the interlocks of the selected walls: Update makes them again by the current
        /// configuration, Modify by the setting edited in a dialog, ChangePosition moves each top
        /// tooth to the other wall.
        /// </summary>
        public Result UpdateWallEnd(InterlockUpdateType updateType)
        {
            List<Wall> walls = GetSelectedWalls();
            if (walls == null)
            {
                return Result.Cancelled;
            }

            // Partners are looked up by their stored key, so an end whose partner wall no longer
            // exists yields no request.
            List<WallToWallInterlockRequest> requests = FindInterlockedEnds(walls);
            if (requests.Count == 0)
            {
                return Result.Cancelled;
            }

            // ChangePosition keeps a null config; the rule then only swaps tooth positions and
            // does not read any settings.
            WallEndInterlockConfiguration config = null;
            if (updateType == InterlockUpdateType.Update)
            {
                config = new InterlockingSplitSettingsRepositoryProvider().GetCurrentConfiguration();
            }
            else if (updateType == InterlockUpdateType.Modify)
            {
                // The dialog starts from the settings of the first request's first wall end, and
                // the one edited setting is applied to every request.
                config = ShowModifyDialog(_schemaProvider.Get(requests[0].FirstWall).GetEnd(requests[0].FirstWallEnd).Settings);
                if (config == null)
                {
                    return Result.Cancelled;
                }
            }

            return Run(requests, updateType, config);
        }

        /// <summary>
        /// Makes the interlocks of the walls again with the gaps of the default configuration.
        /// </summary>
        public Result ChangeGapsToDefault(List<Wall> walls)
        {
            // Only the two gaps come from the defaults; each end keeps its stored tooth height,
            // tooth length and type.
            EndInterlockSettings defaultSettings = new InterlockingSplitSettingsRepositoryProvider().CreateDefault().InterlockSettings;
            int done = 0;
            var replaced = new Dictionary<ElementId, Wall>();
            foreach (WallToWallInterlockRequest request in FindInterlockedEnds(walls))
            {
                // The wall is resolved before reading its data, because an earlier iteration may
                // already have deleted and rebuilt it under a new id.
                EndInterlockSettings settings = _schemaProvider.Get(Resolve(request.FirstWall, replaced)).GetEnd(request.FirstWallEnd).Settings;
                settings.VerticalGap = defaultSettings.VerticalGap;
                settings.HorizontalGap = defaultSettings.HorizontalGap;
                request.Config = new WallEndInterlockConfiguration { InterlockSettings = settings };
                // Update makes the rule build the teeth again from request.Config, which now holds
                // the end's own settings with the default gaps.
                done += RunRequest(request, InterlockUpdateType.Update, replaced) ? 1 : 0;
            }

            // Cancelled also when the walls had no interlocked ends, or when no rule accepted any
            // pair.
            return done > 0 ? Result.Succeeded : Result.Cancelled;
        }

        private List<Wall> GetSelectedWalls()
        {
            return WallSelectionManager.GetSelectedWallsOrPrompt(_docH.ActiveUiDocument,
                Localization.GetString("promptSelectWalls"),
                new StraightWallSelectionFilter(StraightWallSelectionFilter.IsBasicWall));
        }

        private Result Run(List<WallToWallInterlockRequest> requests, InterlockUpdateType updateType, WallEndInterlockConfiguration config)
        {
            int done = 0;
            var replaced = new Dictionary<ElementId, Wall>();
            foreach (WallToWallInterlockRequest request in requests)
            {
                // All requests share the same configuration object.
                request.Config = config;
                done += RunRequest(request, updateType, replaced) ? 1 : 0;
            }

            return done > 0 ? Result.Succeeded : Result.Cancelled;
        }

        /// <summary>
        /// Walls rebuilt by an earlier request are replaced by their new walls first.
        /// </summary>
        private bool RunRequest(WallToWallInterlockRequest request, InterlockUpdateType updateType, Dictionary<ElementId, Wall> replaced)
        {
            request.FirstWall = Resolve(request.FirstWall, replaced);
            request.SecondWall = Resolve(request.SecondWall, replaced);
            var args = new InterlockingRuleArgs { Request = request, UpdateType = updateType };

            // The shared collaborators are set on each rule before its Predicate runs, so the rule
            // that is kept already has them.
            IInterlockingRule rule = _rules.FirstOrDefault(r =>
            {
                r.DocH = _docH;
                r.Config = request.Config;
                r.WallByProfileByVectorsCreator = _wallCreator;
                r.InterlockingSchemaProvider = _schemaProvider;
                return r.Predicate(args);
            });
            if (rule == null)
            {
                return false;
            }

            // New goes to Calculate; every other update type goes to Modify on ends that are
            // already interlocked.
            InterlockingRuleResult result = updateType == InterlockUpdateType.New ? rule.Calculate(args) : rule.Modify(args);
            if (result.Result != Result.Succeeded)
            {
                return false;
            }

            // Keyed by the ids of the walls the rule was given and has replaced, so later requests
            // naming those walls find the new ones.
            replaced[request.FirstWall.Id] = result.Response.FirstWall;
            replaced[request.SecondWall.Id] = result.Response.SecondWall;
            return true;
        }

        private static Wall Resolve(Wall wall, Dictionary<ElementId, Wall> replaced)
        {
            // Follows chains of replacements: if wall A became B in one request and B became C in
            // the next, A resolves to C. This happens, for example, when a wall is interlocked at
            // both of its ends.
            while (replaced.TryGetValue(wall.Id, out Wall newWall))
            {
                wall = newWall;
            }

            return wall;
        }

        /// <summary>
        /// Each end of the walls with no interlock, with the end of another straight wall with no
        /// interlock that stands at the same point; every pair once.
        /// </summary>
        private List<WallToWallInterlockRequest> FindMeetingEnds(List<Wall> walls)
        {
            // Candidates are all straight basic walls in the document, not only the selected ones,
            // so a selected wall can pair with an unselected wall.
            List<Wall> candidates = new FilteredElementCollector(_docH.Doc).OfClass(typeof(Wall)).Cast<Wall>()
                .Where(w => StraightWallSelectionFilter.IsBasicWall(w)).ToList();
            var requests = new List<WallToWallInterlockRequest>();

            foreach (Wall wall in walls)
            {
                for (int end = 0; end < 2; end++)
                {
                    // Ends already interlocked, or already used on either side of an earlier
                    // request, are not paired again.
                    if (IsInterlocked(wall, end) || requests.Any(r => IsRequestFor(r, wall, end)))
                    {
                        continue;
                    }

                    // Only the plan position is compared, so walls with different bases still meet
                    // at a shared end point.
                    XYZ point = GetOriginalEnd(wall, end);
                    foreach (Wall other in candidates.Where(c => c.Id != wall.Id))
                    {
                        // Gives the first free end of the other wall that lies at the point, or -1
                        // if there is none.
                        int otherEnd = Enumerable.Range(0, 2).Where(e => !IsInterlocked(other, e) && !requests.Any(r => IsRequestFor(r, other, e))
                            && GetOriginalEnd(other, e).IsAlmostEqualTo(point, Tolerance)).DefaultIfEmpty(-1).First();
                        if (otherEnd >= 0)
                        {
                            requests.Add(new WallToWallInterlockRequest { FirstWall = wall, FirstWallEnd = end, SecondWall = other, SecondWallEnd = otherEnd });
                            // Each end pairs with at most one wall, the first match in collector
                            // order.
                            break;
                        }
                    }
                }
            }

            return requests;
        }

        /// <summary>
        /// Each interlocked end of the walls with its partner's end; every pair once.
        /// </summary>
        private List<WallToWallInterlockRequest> FindInterlockedEnds(List<Wall> walls)
        {
            var requests = new List<WallToWallInterlockRequest>();
            foreach (Wall wall in walls)
            {
                // Walls without stored data have no interlock and give no requests.
                WallInterlockData data = _schemaProvider.Get(wall);
                if (data == null)
                {
                    continue;
                }

                foreach (WallEndInterlockData end in data.Ends)
                {
                    Wall partner = _schemaProvider.FindWall(_docH.Doc, end.PartnerKey);
                    // When both walls of a pair are selected, the second wall's end is already in
                    // the earlier request as its SecondWall, so it is skipped.
                    if (partner == null || requests.Any(r => IsRequestFor(r, wall, end.End)))
                    {
                        continue;
                    }

                    requests.Add(new WallToWallInterlockRequest { FirstWall = wall, FirstWallEnd = end.End, SecondWall = partner, SecondWallEnd = end.PartnerEnd });
                }
            }

            return requests;
        }

        private static bool IsRequestFor(WallToWallInterlockRequest request, Wall wall, int end)
        {
            // Matches the wall end on either side of the request.
            return (request.FirstWall.Id == wall.Id && request.FirstWallEnd == end)
                || (request.SecondWall.Id == wall.Id && request.SecondWallEnd == end);
        }

        private bool IsInterlocked(Wall wall, int end)
        {
            // An end counts as interlocked when the stored data holds an entry for that end
            // number.
            return _schemaProvider.Get(wall)?.GetEnd(end) != null;
        }

        /// <summary>
        /// The end as it was before the wall's first interlock.
        /// </summary>
        private XYZ GetOriginalEnd(Wall wall, int end)
        {
            WallInterlockData data = _schemaProvider.Get(wall);
            // Once a wall has data, the stored pre-interlock end is used rather than the current
            // location curve, so pairing uses the same points the rule's Predicate uses.
            XYZ point = data != null ? data.GetOriginalEnd(end) : ((LocationCurve)wall.Location).Curve.GetEndPoint(end);
            return new XYZ(point.X, point.Y, 0);
        }

        /// <summary>
        /// Null when the dialog is cancelled.
        /// </summary>
        private WallEndInterlockConfiguration ShowModifyDialog(EndInterlockSettings settings)
        {
            // The configuration wraps the stored settings; its name also becomes the window title.
            var config = new WallEndInterlockConfiguration { Name = Localization.GetString("cModifyInterlockSplit"), InterlockSettings = settings };
            var viewModel = new ModifyWallEndInterlockViewModel(new EventAggregator(), _docH, config);
            var form = new InterlockSplitSettingMainView(false);
            form.Title = config.Name;
            viewModel.Close += form.CloseView;
            form.DataContext = viewModel;

            // CurrentConfig is read only after an explicit true from ShowDialog; any other close
            // returns null.
            return form.ShowDialog() == true ? viewModel.CurrentConfig : null;
        }
    }
}
