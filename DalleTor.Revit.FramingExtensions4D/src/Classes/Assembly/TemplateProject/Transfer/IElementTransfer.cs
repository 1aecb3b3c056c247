namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.TemplateProject.Transfer
{
    using System.Collections.Generic;

    using Autodesk.Revit.DB;

    /// <summary>
    /// Elements are read from the first document and written into the second one.
    /// </summary>
    public interface IElementTransfer<T> where T : Element
    {
        /// <summary>
        /// Перемещает данные элементы из документа домумента
        /// </summary>
        void Transfer(Document fromDocument, Document toDocument, IEnumerable<T> elements);
    }
}
