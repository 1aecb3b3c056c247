/*
 * Checks that Delete removes only the first of two identical host/inserted pairs. Items is set to
 * null after both pairs are made and then both are added back in order, so Delete sees just these
 * two and the second must survive.
 */
using Autodesk.Revit.DB;
using DalleTor.ElementExtentions.StorageClasses;
using Xunit;

namespace DalleTor.Tests.ElementExtentionsStorage
{
    public class InsertedElementDataTests
    {
        [Fact]
        public void Delete_RemovesOnlyTheFirstPairOfTheInsertedElement()
        {
            var doc = new Document();
            Element host = doc.AddElement(new Element()), inserted = doc.AddElement(new FamilyInstance());
            var data = new InsertedElementData();
            var first = data.AddItem(host, inserted);
            var second = data.AddItem(host, inserted);
            data.Items = null;
            data.AddItem(first);
            data.AddItem(second);

            data.Delete(inserted);

            Assert.Same(second, Assert.Single(data.Items));
        }
    }
}
