/*
 * Covers three framing dimensioning helpers. These are the equality comparer that groups lines by
 * parallel direction, MeasurementBase.MoveTo, and SchemaFactory's extensible storage schema with a
 * Guid-to-value map field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using DalleTor.Revit.FramingDimensioning.BusinessLogic.Measure;
using DalleTor.Revit.FramingDimensioning.Common.Factories;
using Xunit;

namespace DalleTor.Tests.FramingDimensioning
{
    public class FramingDimensioningTests
    {
        [Fact]
        public void ParallelLines_GroupTogetherWhateverTheirSenseAndPlace()
        {
            var lines = new[]
            {
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(5, 0, 0)),
                Line.CreateBound(new XYZ(9, 3, 0), new XYZ(1, 3, 0)),
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 2, 0)),
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 1, 0)),
                Line.CreateBound(new XYZ(4, 4, 0), new XYZ(2, 2, 0)),
            };

            // GroupBy keeps the order of first appearance. That gives the two horizontal lines
            // (one reversed and offset), then the vertical line alone, then the two diagonals of
            // opposite sense: 2, 1, 2.
            var groups = lines.GroupBy(l => l, new ParallelLinesDirectionEqualityComparer()).Select(g => g.Count());

            Assert.Equal(new[] { 2, 1, 2 }, groups);
        }

        [Fact]
        public void MoveTo_KeepsTheLinesDirectionAndLength()
        {
            // The line runs by (3, 4), so its length is 5.
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(new XYZ(1, 1, 0), new XYZ(4, 5, 0)) };

            measurement.MoveTo(new XYZ(10, 0, 0));

            Assert.True(measurement.MeasureLine.GetEndPoint(0).IsAlmostEqualTo(new XYZ(10, 0, 0)));
            // Moving the start to (10, 0) carries the end along to (10 + 3, 0 + 4) = (13, 4).
            Assert.True(measurement.MeasureLine.GetEndPoint(1).IsAlmostEqualTo(new XYZ(13, 4, 0)));
            // Both ends have z = 0, so the measurement does not count as sloped.
            Assert.False(measurement.IsSlopedStrFraming());
        }

        [Fact]
        public void SchemaFactory_CreatesAPublicGuidMapSchemaThatElementsCarry()
        {
            var id = Guid.NewGuid();
            // Create<double> makes a field called "name" that maps Guid to double. The schema is
            // later found again through Schema.Lookup with the same id.
            var schema = new SchemaFactory("FramingDimensions").Create<double>(id);
            var element = new Document().AddElement(new Element());
            var key = Guid.NewGuid();

            var entity = new Entity(schema);
            entity.Set<IDictionary<Guid, double>>("name", new Dictionary<Guid, double> { [key] = 2.5 });
            element.SetEntity(entity);

            Assert.Equal("FramingDimensions", schema.SchemaName);
            Assert.Equal(AccessLevel.Public, schema.WriteAccessLevel);
            Assert.Equal(typeof(double), schema.GetField("name").ValueType);
            Assert.Equal(2.5, element.GetEntity(Schema.Lookup(id)).Get<IDictionary<Guid, double>>("name")[key]);
            // A second schema with an id already in use throws, even under another name.
            Assert.Throws<ArgumentException>(() => new SchemaFactory("Again").Create(id));
        }
    }
}
