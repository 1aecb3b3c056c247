namespace DalleTor.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// Members up to VerAdditionalElementSupportStud take implicit values 0 to 46. The last five
    /// are pinned to 47 to 51 and are listed out of numeric order.
    /// </summary>
    public enum StudType
    {
        BottomStud, 
        
        TopStud,
        
        WallEndStud,
        
        VerticalStud,
        
        KingStud,
        
        TrimmerStud,
        
        /// <summary>
        /// Above Door or Window Opening
        /// </summary>
        TopTrimmerStud,

        BottomTrimmerStud,
        
        TopCrippleStud,

        BottomCripleStud,
        
        /// <summary>
        /// - Below Window Opening
        /// </summary>
        SillStud,

        /// <summary>
        /// - Above The Door Or Above The Window Opening
        /// </summary>
        HeaderStud,
        TJoinStud,
        RidgeStud,
        NoggingStud,

        /// <summary>
        /// Wall End Extension from left end     
        /// </summary>
        WallEndLEnd,

        WallEndFEnd,
        
        BracingStud,
        SheetingWallOrPart,
        Assembly,
        
        INVALID,
        VJoinStud,
        BlockStud,
        
        CutOpeningStud,
        HorAdditionalElementStud,

        /// <summary>
        /// Generated Free Vertical Element
        /// </summary>
        VerAdditionalElementStud,

        VerHoleElement,
        
        DetailsOnHorizontal,
        DetailsOnVerticalFace,

        NoggingStud2,

        DetailsOnStud,
        VerticalNoggingStud,
        Sheeting2,

        HeaderFrameBottom,

        /// <summary>
        /// Curtain Wall Additional Support Stud Element
        /// </summary>
        AdditionalSupportStudFromCurtainWall,

        VerticalFreeNoggingStud,
        MainFramePart,
        BracingGroupStud,

        /// <summary>
        /// -General top support for exact the column or the structural column and overhead truss
        /// </summary>
        TopSupportHeaderStud,

        HeaderFrameStud,
        
        TopCover,

        BottomPad,
        PreassembledOpening,
        TopCrippleRidgeStud,
        SillFrameStud,
        SillFrameBottom,
        VerAdditionalElementSupportStud,
        /// <summary>
        /// Inserting any member above this point shifts the implicit run.
        /// VerAdditionalElementSupportStud would then become 47 and collide with
        /// AdditionalVerticalBlock.
        /// </summary>
        AddedExternalFreeFrameElement = 51,
        AdditionalVerticalBlock = 47,
        WallStartSegmentStud = 48,
        WallEndSegmentStud = 49,
        /// <summary>
        /// A member appended here without a value gets 51, the same value as
        /// AddedExternalFreeFrameElement.
        /// </summary>
        VerticalBlockStud = 50,
    }
}
