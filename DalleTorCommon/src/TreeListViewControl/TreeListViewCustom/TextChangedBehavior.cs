namespace DalleTor.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// Behaviour of the tree list view's text boxes.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}
