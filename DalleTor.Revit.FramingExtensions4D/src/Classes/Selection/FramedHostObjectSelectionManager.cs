using System.Collections.Generic;
using System.Linq;
using DalleTor.Common.Persistance.ExtendedData;
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.SelectionFilter;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.GenericModelStackAssembly;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.MultiHostAssembly.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses;
using DalleTor.Revit.FramingExtensions4D.Classes.Selection.FrameHost;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Selection
{
    /// <summary>
    /// Finds framed hosts and their frames from the hosts or frame members the user selected.
    /// </summary>
    public static class FramedHostObjectSelectionManager
    {
        /// <summary>
        /// The framed hosts of the selected hosts and members, each once. With nothing selected the
        /// user picks them when promptWhenNothingSelected is set.
        /// </summary>
        public static List<WallAndFrames> GetHostsAndFramesFromStudOrHost(Document doc, UIDocument uiDoc, string prompt = "",
            bool onlyOneHost = false, bool onlyWalls = false, bool selectHosts = false, bool clearSelection = false,
            bool onlyFramesOfMember = false, bool promptWhenNothingSelected = false)
        {
            List<Element> elements = SelectionUtils.GetSelectionElements(uiDoc);
            if (elements.Count == 0 && promptWhenNothingSelected)
            {
                elements = SelectionUtils.PromptUserToSelectInModelMulti(uiDoc, ObjectType.Element,
                    new LogicalOrSelectionFilter(new FramedHostSelectionFilter(), new FrameHostStudSelectionFilter()), prompt);
            }

            var result = new List<WallAndFrames>();
            foreach (Element element in elements)
            {
                WallAndFrames hostAndFrames = GetHostAndFrames(doc, element, onlyFramesOfMember);
                if (hostAndFrames != null && (!onlyWalls || hostAndFrames.FrameHost is Wall)
                    && result.All(x => x.FrameHost.Id != hostAndFrames.FrameHost.Id))
                {
                    result.Add(hostAndFrames);
                }
            }

            if (onlyOneHost)
            {
                result = result.Take(1).ToList();
            }

            if (clearSelection)
            {
                SelectionUtils.ClearSelection(uiDoc);
            }

            if (selectHosts)
            {
                SelectionUtils.SelectElements(uiDoc, result.Select(x => x.FrameHost), false);
            }

            return result;
        }

        /// <summary>
        /// The element with the frames saved on it, or, for a frame member, the wall whose frames
        /// list it (only those frames with onlyFramesOfMember); null for neither.
        /// </summary>
        public static WallAndFrames GetHostAndFrames(Document doc, Element element, bool onlyFramesOfMember = true)
        {
            List<TotalFrame> frames = TotalFrame.GetFrames(element);
            if (frames.Count > 0)
            {
                return new WallAndFrames(element, frames);
            }

            foreach (Wall wall in new FilteredElementCollector(doc).OfClass(typeof(Wall)).Cast<Wall>())
            {
                frames = TotalFrame.GetFrames(wall);
                if (frames.Any(x => x.ListsMember(element.UniqueId)))
                {
                    return new WallAndFrames(wall, onlyFramesOfMember ? frames.Where(x => x.ListsMember(element.UniqueId)).ToList() : frames);
                }
            }

            return null;
        }

        /// <summary>
        /// The assemblies of the given hosts, or of the selection when none are given, once each,
        /// with the configuration name kept on each assembly.
        /// </summary>
        public static List<MultiHostAssemblyInstanceInfo> GetAssembliesFromHosts(Document doc, UIDocument uiDoc,
            FrameAssemblyType frameAssemblyType, List<Element> hosts, GenericStackAssembly genericStackAssembly)
        {
            var infoProvider = new InfoFromExtendedDataSchemaProvider<MultiHostAssemblyInstanceInfo>(new MultiHostAssemblyInstanceInfoSchemaProvider());

            return (hosts ?? SelectionUtils.GetSelectionElements(uiDoc))
                .Select(genericStackAssembly.GetAssembly)
                .Where(x => x != null)
                .GroupBy(x => x.Id)
                .Select(x => new MultiHostAssemblyInstanceInfo(x.First(), infoProvider.Provide(x.First())?.ConfigurationName))
                .ToList();
        }
    }
}
