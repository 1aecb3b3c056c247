/*
 * Compares Revit lines by their Direction vectors alone, so position and length never affect the
 * result; both equality and hashing go to one vector comparer.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality
{
    public 
    class 
    ParallelLinesDirectionEqualityComparer
        : IEqualityComparer<Line>
    {
        /// <summary>
        /// Shared by Equals and GetHashCode so both follow the same vector rules, keeping lines
        /// that compare equal in the same hash bucket.
        /// </summary>
        IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

        public 
        ParallelLinesDirectionEqualityComparer
        ()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so it can be called again; each call replaces the comparer with a new instance.
        /// </summary>
        public
        void 
        Initialize
        ()
        {
            _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer();
        }

        #region IEqualityComparer<Line> Members

        public 
        bool 
        Equals
        ( 
            Line line1
            ,Line line2
        )
        {
            return _parallelVectorEqualityComparer
                        .Equals
                        ( 
                            line1.Direction
                            ,line2.Direction
                        );
        }

        public 
        int
        GetHashCode
        ( 
            Line line
        )
        {
            // Hashes only the direction, matching Equals, which compares nothing else.
            return _parallelVectorEqualityComparer
                        .GetHashCode( line.Direction );
        }

        #endregion
    }
}
