/*
 * Checks that LineComparer treats a bound line from (0,0,0) to (3,4,0) and the same line reversed
 * as equal, with equal hash codes, so Distinct keeps one of them, while moving one end to z = 1
 * makes the lines differ.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Geometry;
using Xunit;

namespace DalleTor.Tests.Geometry
{
    public class LineComparerTests
    {
        [Fact]
        public void ReversedLinesAreEqualAndDistinctKeepsOne()
        {
            var a = new XYZ(0, 0, 0);
            var b = new XYZ(3, 4, 0);
            var comparer = new LineComparer();
            var line = Line.CreateBound(a, b);
            var reversed = Line.CreateBound(b, a);

            Assert.True(comparer.Equals(line, reversed));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(reversed));
            Assert.Single(new[] { line, reversed }.Distinct(comparer));
            Assert.False(comparer.Equals(line, Line.CreateBound(a, new XYZ(3, 4, 1))));
        }
    }
}
