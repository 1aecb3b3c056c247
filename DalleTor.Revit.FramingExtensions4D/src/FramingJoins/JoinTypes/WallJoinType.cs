namespace DalleTor.Revit.FramingExtensions4D.FramingJoins.JoinTypes
{
    /// <summary>
    /// How a wall meets what is at one of its ends, seen from that wall (wall 0). L and V are
    /// corners at right and other angles, outer corners seen from the wall's exterior; an I marks
    /// the inner corner. An F prefix marks the wall that butts (FLE, FLI, VFE, VFI, FTI); the plain
    /// ones run long. F alone is a free end, FS and FE free start and end, FWS and FWE free against
    /// a wall, FTS free at a T.
    /// </summary>
    public enum WallJoinType
    {
        L,
        LI,
        FLE,
        FLI,
        V,
        VI,
        VFE,
        VFI,
        T,
        FTI,
        F,
        FE,
        FS,
        FWS,
        FWE,
        FTS
    }
}
