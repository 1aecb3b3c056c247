namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Docks
{
    /// <summary>
    /// The tree node a rule's dock opens on; the value is the node's place in the Smart Details tree.
    /// </summary>
    public enum TreeViewIndex
    {
        LineTopBottomBasedRule = 2
    }

    /// <summary>
    /// The settings tab a rule's dock opens on.
    /// </summary>
    public enum TabIndex
    {
        Config = 0,
        ManualConnection = 1,
        LipCutter = 2,
        Springline = 3
    }

    /// <summary>
    /// Where a rule's axis is drawn on its base image.
    /// </summary>
    public enum Location
    {
        Top = 0,
        Bottom = 1
    }
}
