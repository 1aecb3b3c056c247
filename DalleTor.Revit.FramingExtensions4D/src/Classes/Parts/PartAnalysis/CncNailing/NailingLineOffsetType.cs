/*
 * Names the kinds of nailing line offsets, numbered by suffix from Nr1 to Nr6, plus spacing,
 * device index, stud nailing and filtering settings.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Parts.PartAnalysis.CncNailing
{
    public enum NailingLineOffsetType
    {
        FromSideEdge_Nr1,

        FromSideEdge_Nr1_Vertical,

        FromParallelSplitEdge_Nr2,

        FromSelf_Nr3,

        FromSelfEnd_Nr4,

        FromSelfEnd_Nr4Studs,
        
        FromSplitingEdge_Nr5,

        MinimalFromSideEdge_Nr6,

        /// <summary>
        /// From here on, the members are spacing and other nailing settings rather than Nr-numbered
        /// offsets.
        /// </summary>
        NailingSpacing,
        NailingSpacingInterior,
        NailingSpacingExterior,
        NailingDeviceIndex,
        
        NailToStuds,
        
        VerticalCenterNailingbyWidth,
        HorizontalCenterNailingbyLength,
        
        FromSplitingEdgeVertical_Nr5,
        TopHeaderNailedWithStuds,
        RotatedTopPlateNailedWithStuds,
        NailersFilteringRules
    }
}
