using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.External;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Config;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The frame of one layer of a host: its configuration and the members it lists. It is kept
    /// as XML in the host's extensible storage, one entry per layer, and read back from there; its
    /// geometry comes from the host each time it is read.
    /// </summary>
    public class TotalFrame
    {
        private static readonly Guid SchemaGuid = new Guid("6C0E2F7B-4A1D-4E43-9B7A-2F4D17C0A917");
        private const string FramesField = "FramesByLayer";

        public string UID { get; set; } = Guid.NewGuid().ToString();

        public FrameLayerInfo LayerInfo { get; set; } = new FrameLayerInfo();

        public ConfigurationType ConfigurationType { get; set; }

        public DefaultFrameInfo DefaultFrameInfo { get; set; } = new DefaultFrameInfo();

        public CommonWallFrameInfo CommonWallFrameInfo { get; set; } = new CommonWallFrameInfo();

        public NoggingManagers NoggingManagers { get; set; } = new NoggingManagers();

        public AdditionalElementsManager AdditionalElementsManager { get; set; }

        public ExternalAdditionalFrameElements ExternalAdditionalFrameElements { get; set; } = new ExternalAdditionalFrameElements();

        /// <summary>
        /// Unique ids of the members that the last update placed for the frame.
        /// </summary>
        public List<string> PlacedMemberUIDs { get; set; } = new List<string>();

        /// <summary>
        /// The frame placed the member, or it was copied into the frame.
        /// </summary>
        public bool ListsMember(string elementUid)
        {
            return PlacedMemberUIDs.Contains(elementUid) || ExternalAdditionalFrameElements.CopiedFrameElements.ElementUIDs.Contains(elementUid);
        }

        public ConfigurationType GetConfigurationType()
        {
            return ConfigurationType;
        }

        public void InitAdditionalManagerIfEmpty()
        {
            if (AdditionalElementsManager == null)
            {
                AdditionalElementsManager = new AdditionalElementsManager();
            }
        }

        public EndFrameSegment GetLeftEndFrameSegment()
        {
            return GetEndFrameSegment(0, "-LeftEnd");
        }

        public EndFrameSegment GetRightEndFrameSegment()
        {
            return GetEndFrameSegment(CommonWallFrameInfo.Length, "-RightEnd");
        }

        private EndFrameSegment GetEndFrameSegment(double position, string suffix)
        {
            CommonWallFrameInfo info = CommonWallFrameInfo;
            XYZ bottom = info.Origin + info.FrameV.LeftToRight * position;
            return new EndFrameSegment
            {
                UID = UID + suffix,
                ProfileCurve = Line.CreateBound(bottom, bottom + info.FrameV.BottomToTop * info.Height)
            };
        }

        /// <summary>
        /// Takes the frame's plane from the wall: it runs along the location line from its start,
        /// and rises from it by the wall's height.
        /// </summary>
        public void InitGeometry(Element host)
        {
            if (!(host.Location is LocationCurve location) || !(location.Curve is Line line))
            {
                return;
            }

            CommonWallFrameInfo.Origin = line.GetEndPoint(0);
            CommonWallFrameInfo.Length = line.Length;
            CommonWallFrameInfo.Height = host.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM)?.AsDouble() ?? 0;
            CommonWallFrameInfo.FrameV = new FrameVectors { LeftToRight = line.Direction, BottomToTop = XYZ.BasisZ };
        }

        /// <summary>
        /// Saves the frame on the host under the layer, replacing what that layer held.
        /// </summary>
        public void PersistOn(Element host, int layer)
        {
            LayerInfo.MainLayer = layer;
            Dictionary<int, string> frames = ReadEntries(host);
            var writer = new StringWriter();
            new XmlSerializer(typeof(TotalFrame)).Serialize(writer, this);
            frames[layer] = writer.ToString();

            Schema schema = GetSchema();
            var entity = new Entity(schema);
            entity.Set<IDictionary<int, string>>(FramesField, frames);
            host.SetEntity(entity);
        }

        /// <summary>
        /// The frames saved on the host, by layer, with the host's geometry.
        /// </summary>
        public static List<TotalFrame> GetFrames(Element host)
        {
            var serializer = new XmlSerializer(typeof(TotalFrame));
            List<TotalFrame> frames = ReadEntries(host).OrderBy(x => x.Key)
                .Select(x => (TotalFrame)serializer.Deserialize(new StringReader(x.Value))).ToList();
            frames.ForEach(x => x.InitGeometry(host));
            return frames;
        }

        private static Dictionary<int, string> ReadEntries(Element host)
        {
            Entity entity = host.GetEntity(GetSchema());
            IDictionary<int, string> frames = entity.IsValid() ? entity.Get<IDictionary<int, string>>(FramesField) : null;
            return frames == null ? new Dictionary<int, string>() : new Dictionary<int, string>(frames);
        }

        private static Schema GetSchema()
        {
            Schema schema = Schema.Lookup(SchemaGuid);
            if (schema != null)
            {
                return schema;
            }

            var builder = new SchemaBuilder(SchemaGuid);
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            builder.SetSchemaName("TotalFrame");
            builder.AddMapField(FramesField, typeof(int), typeof(string));
            return builder.Finish();
        }
    }
}
