/*
 * Checks that ElementsProviderOfType keeps only elements of the given class, here the one
 * FamilyInstance beside a Space, and that it reads the document passed to each Provide call, so a
 * new empty document yields nothing.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DalleTor.Common.ValueProviders.Implementations.ElementValues;
using Xunit;

namespace DalleTor.Tests.CommonValueProvidersImpl
{
    public class ElementsProviderOfTypeTests
    {
        [Fact]
        public void Provide_GivesTheElementsOfTheClassInTheDocumentOfEachCall()
        {
            var doc = new Document();
            var instance = doc.AddElement(new FamilyInstance());
            doc.AddElement(new Space());
            var provider = new ElementsProviderOfType(typeof(FamilyInstance));

            Assert.Equal(new[] { instance.Id }, provider.Provide(doc).Select(e => e.Id));
            Assert.Empty(provider.Provide(new Document()));
        }
    }
}
