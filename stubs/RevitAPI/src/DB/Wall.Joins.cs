// Stand-in for Revit's API (RevitAPI.dll): whether a wall may join other walls at each of its two ends.
namespace Autodesk.Revit.DB
{
    public partial class Wall
    {
        private readonly bool[] _joinDisallowedAtEnd = new bool[2];

        internal bool IsJoinAllowedAt(int end)
        {
            return !_joinDisallowedAtEnd[CheckEnd(end)];
        }

        internal void SetJoinAllowedAt(int end, bool allowed)
        {
            Document?.EnsureModifiable();
            _joinDisallowedAtEnd[CheckEnd(end)] = !allowed;
        }

        private static int CheckEnd(int end)
        {
            if (end != 0 && end != 1)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The end index must be 0 or 1.");
            return end;
        }
    }

    /// <summary>Joins are allowed at both ends of a new wall, as in Revit.</summary>
    public static class WallUtils
    {
        public static void AllowWallJoinAtEnd(Wall wall, int end)
        {
            wall.SetJoinAllowedAt(end, true);
        }

        public static void DisallowWallJoinAtEnd(Wall wall, int end)
        {
            wall.SetJoinAllowedAt(end, false);
        }

        public static bool IsWallJoinAllowedAtEnd(Wall wall, int end)
        {
            return wall.IsJoinAllowedAt(end);
        }
    }
}
