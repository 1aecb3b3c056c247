using System;
using System.Collections.Generic;
using System.Linq;
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.SelectionFilter;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.FrameHost;
using DalleTor.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection
{
    /// <summary>
    /// Finds the frames of the frame members the user selected.
    /// </summary>
    public static class WallStudSelectionManager
    {
        /// <summary>
        /// A framed host, and the selected members of each of its frames.
        /// </summary>
        public class FrameHostAndStudsWithFrame
        {
            public Element FrameHost { get; set; }

            public List<Tuple<List<FamilyInstance>, TotalFrame>> StudsInFrames { get; } = new List<Tuple<List<FamilyInstance>, TotalFrame>>();
        }

        /// <summary>
        /// The given elements, else the selected ones the filter allows, else those the user picks
        /// when promptWhenNothingSelected is set; their members grouped by host and frame.
        /// </summary>
        public static List<FrameHostAndStudsWithFrame> GetSelectedStudsWithFramePairs(UIDocument uiDoc, ISelectionFilter filter, string prompt,
            List<Element> elements = null, bool onlyOne = false, bool promptWhenNothingSelected = true)
        {
            elements = elements ?? SelectionUtils.GetElementsFromSelection(uiDoc, filter);
            if (elements.Count == 0 && promptWhenNothingSelected)
            {
                elements = SelectionUtils.PromptUserToSelectInModelMulti(uiDoc, ObjectType.Element, filter, prompt);
            }

            var result = new List<FrameHostAndStudsWithFrame>();
            foreach (FamilyInstance stud in elements.OfType<FamilyInstance>().Take(onlyOne ? 1 : int.MaxValue))
            {
                WallAndFrames hostAndFrames = FramedHostObjectSelectionManager.GetHostAndFrames(uiDoc.Document, stud);
                if (hostAndFrames == null)
                {
                    continue;
                }

                FrameHostAndStudsWithFrame host = result.FirstOrDefault(x => x.FrameHost.Id == hostAndFrames.FrameHost.Id);
                if (host == null)
                {
                    host = new FrameHostAndStudsWithFrame { FrameHost = hostAndFrames.FrameHost };
                    result.Add(host);
                }

                foreach (TotalFrame frame in hostAndFrames.Frames)
                {
                    Tuple<List<FamilyInstance>, TotalFrame> pair = host.StudsInFrames.FirstOrDefault(x => x.Item2.UID == frame.UID);
                    if (pair == null)
                    {
                        pair = Tuple.Create(new List<FamilyInstance>(), frame);
                        host.StudsInFrames.Add(pair);
                    }

                    pair.Item1.Add(stud);
                }
            }

            return result;
        }

        /// <summary>
        /// The host and the frame of the selected, or else picked, frame member or framed host;
        /// null when there is none. selectHost makes the host the selection.
        /// </summary>
        public static WallAndFrames GetSingleFrameFromStud(UIDocument uiDoc, bool promptWhenNothingSelected, bool selectHost)
        {
            var filter = new LogicalOrSelectionFilter(new FrameHostStudSelectionFilter(), new FramedHostSelectionFilter());
            Element element = SelectionUtils.GetElementsFromSelection(uiDoc, filter).FirstOrDefault();
            if (element == null && promptWhenNothingSelected)
            {
                element = SelectionUtils.PromptUserToSelectInModel(uiDoc, ObjectType.Element, filter,
                    FramingLocalizationUtils.GetString("messageSelectStud"), false);
            }

            WallAndFrames hostAndFrames = element == null ? null : FramedHostObjectSelectionManager.GetHostAndFrames(uiDoc.Document, element);
            if (hostAndFrames != null && selectHost)
            {
                SelectionUtils.SelectElements(uiDoc, new[] { hostAndFrames.FrameHost }, false);
            }

            return hostAndFrames;
        }
    }
}
