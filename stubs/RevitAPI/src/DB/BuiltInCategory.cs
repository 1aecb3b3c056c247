// Stand-in for Revit's API (RevitAPI.dll): the built-in categories the code names, with Revit's numbers.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Only a few of Revit's categories are listed here.
    /// </summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Floors = -2000032,
        OST_StructuralFraming = -2001320,
        OST_Roofs = -2000035,
        OST_Ceilings = -2000038,
        OST_GenericModel = -2000151,
        OST_Materials = -2000700,
        OST_StructuralFoundation = -2001300,
        OST_GenericAnnotation = -2000150,
        OST_TitleBlocks = -2000280,
        OST_TextNotes = -2000300,
        OST_DetailComponents = -2002000,
        OST_Grids = -2000220,
        OST_Levels = -2000240,
        OST_CLines = -2000530,
        OST_MEPSpaces = -2003600,
        OST_FabricationDuctwork = -2008193,
        OST_FabricationHangers = -2008203,
        OST_FabricationPipework = -2008208,
        OST_FabricationContainment = -2008209,
    }
}
