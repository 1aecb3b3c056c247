using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DalleTor.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Tracking
{
    /// <summary>
    /// Has the same name as the System.ComponentModel interface but lives in its own namespace, so
    /// the namespace decides which one a class implements.
    /// </summary>
    public interface IChangeTracking
    {
        /// <summary>
        /// Marks the current state as the new unchanged state.
        /// </summary>
        void AcceptChanges();

        /// <summary>
        /// True once a tracked value differs from the state saved by the last AcceptChanges.
        /// </summary>
        bool HasChanges { get; }

    }

    public interface IRevertibleChangeTracking : IChangeTracking
    {
        /// <summary>
        /// Returns tracked values to the state saved by the last AcceptChanges.
        /// </summary>
        void RejectChanges();
    }
}
