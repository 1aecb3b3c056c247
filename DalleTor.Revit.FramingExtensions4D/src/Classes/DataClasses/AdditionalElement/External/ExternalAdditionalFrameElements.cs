namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.External
{
    /// <summary>
    /// Members a frame holds beside its own: those copied into it.
    /// </summary>
    public class ExternalAdditionalFrameElements
    {
        public CopiedFrameElementsRepository CopiedFrameElements { get; set; } = new CopiedFrameElementsRepository();
    }
}
