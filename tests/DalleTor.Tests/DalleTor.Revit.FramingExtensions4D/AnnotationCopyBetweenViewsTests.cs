/*
 * Checks AnnotationCopyBetweenViews.Process, which copies a template sheet's annotation elements
 * onto another sheet and tags each copy with the template's UniqueId. Running it again deletes the
 * tagged copies before copying afresh. Elements placed by hand survive every run. Running it with
 * the flag false removes the copies without making new ones. The provider reads the tag, so Copies
 * finds exactly the elements Process made.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    public class AnnotationCopyBetweenViewsTests
    {
        private readonly Document _doc = new Document();

        private Element Place(View sheet, BuiltInCategory category, string name)
        {
            // OwnerViewId ties the element to the sheet, which is how the view-scoped collector in
            // Owned finds it.
            return _doc.AddElement(new FamilyInstance { Name = name, Category = new Category(category, name), OwnerViewId = sheet.Id });
        }

        private List<Element> Owned(View sheet)
        {
            return new FilteredElementCollector(_doc, sheet.Id).ToList();
        }

        [Fact]
        public void Process_CopiesTemplateAnnotationsAndReplacesOnlyEarlierCopies()
        {
            ViewSheet template, drawing;
            Element handNote, handTitleBlock;
            using (var tr = new Transaction(_doc, "setup"))
            {
                tr.Start();
                var titleBlock = _doc.AddElement(new FamilySymbol { Name = "A1", Category = new Category(BuiltInCategory.OST_TitleBlocks, "Title Blocks") });
                template = ViewSheet.Create(_doc, titleBlock.Id);
                drawing = ViewSheet.Create(_doc, titleBlock.Id);
                Place(template, BuiltInCategory.OST_TextNotes, "note");
                Place(template, BuiltInCategory.OST_GenericAnnotation, "north arrow");
                Place(template, BuiltInCategory.OST_DetailComponents, "detail");
                // An element of the title block category on the template is copied like the rest,
                // while the hand-placed title block on the drawing stays.
                Place(template, BuiltInCategory.OST_TitleBlocks, "stamp");
                handNote = Place(drawing, BuiltInCategory.OST_TextNotes, "by hand");
                handTitleBlock = Place(drawing, BuiltInCategory.OST_TitleBlocks, "by hand");
                tr.Commit();
            }

            var provider = new CopiedElementFromViewToViewProvider();
            // Elements without copy info, such as the hand-placed ones, are left out.
            List<Element> Copies() => Owned(drawing).Where(provider.HasInfo).ToList();
            using (var tr = new Transaction(_doc, "copy"))
            {
                tr.Start();
                new AnnotationCopyBetweenViews().Process(template, drawing, true);
                tr.Commit();
            }

            List<Element> first = Copies();
            // The copies keep the template's names and order across all four categories.
            Assert.Equal(new[] { "note", "north arrow", "detail", "stamp" }, first.Select(x => x.Name));
            Assert.All(first, x => Assert.Equal(template.UniqueId, provider.Provide(x).OriginalViewUid));

            using (var tr = new Transaction(_doc, "copy again"))
            {
                tr.Start();
                new AnnotationCopyBetweenViews().Process(template, drawing, true);
                tr.Commit();
            }

            List<Element> second = Copies();
            Assert.Equal(4, second.Count);
            // No element from the first run is left in the document, so the second run replaced
            // the copies rather than adding to them.
            Assert.Empty(first.Where(x => _doc.GetElement(x.Id) != null));
            Assert.Same(handNote, _doc.GetElement(handNote.Id));
            Assert.Same(handTitleBlock, _doc.GetElement(handTitleBlock.Id));
            // Three owned elements remain once copying is switched off, so 7 is those three plus
            // the four copies.
            Assert.Equal(7, Owned(drawing).Count);

            using (var tr = new Transaction(_doc, "switch off"))
            {
                tr.Start();
                new AnnotationCopyBetweenViews().Process(template, drawing, false);
                tr.Commit();
            }

            Assert.Empty(Copies());
            // Only the elements that were not copied remain.
            Assert.Equal(3, Owned(drawing).Count);
        }
    }
}
