using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A framed host and the frames saved on it.
    /// </summary>
    public class WallAndFrames
    {
        public WallAndFrames(Element frameHost, List<TotalFrame> frames)
        {
            FrameHost = frameHost;
            Frames = frames;
        }

        public Element FrameHost { get; }

        public List<TotalFrame> Frames { get; }
    }
}
