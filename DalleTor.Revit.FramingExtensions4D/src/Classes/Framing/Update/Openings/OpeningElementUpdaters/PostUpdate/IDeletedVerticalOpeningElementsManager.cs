/*
 * Takes deleted vertical opening element records through Add, while FixHorizontalElements returns
 * a bool result.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Openings.OpeningElementUpdaters.PostUpdate
{
    public interface IDeletedVerticalOpeningElementsManager
    {
        void Add(DeletedVerticalOpeningElementInfo item);

        bool FixHorizontalElements();
    }
}
