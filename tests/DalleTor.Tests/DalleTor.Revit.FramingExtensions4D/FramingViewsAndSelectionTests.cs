/*
 * Checks three framing helpers: naming an assembly view with a numbered fallback and logging when
 * no name is free, a selection filter for external members judged by direction, and a markup
 * extension listing an enum's captions. The class shares the user-folder collection because the
 * naming test reads the static AssemblyErrorLoger, which other tests also use.
 */
using System.Linq;
using Autodesk.Revit.DB;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using DalleTor.Revit.FramingExtensions4D.Classes.WorkShop;
using DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using DalleTor.Revit.FramingExtensions4D.Forms.MarkupExtensions;
using DalleTor.Common.Model;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.Framing
{
    /// <summary>
    /// In the user-folder collection, as these read the framing tool's state and report, which
    /// other tests change.
    /// </summary>
    [Collection(UserFolderCollection.Name)]
    public class FramingViewsAndSelectionTests
    {
        /// <summary>
        /// Taken names are "A Front", "A Front1" and "B Front" to "B Front4". Asking for "Front"
        /// with prefix "A " and numbering allowed skips the two taken names and gives "A Front2".
        /// With prefix "B " the call is expected to fail and log the view, and a taken "A Front"
        /// without numbering also fails. Only these two failures are logged, in call order.
        /// </summary>
        [Fact]
        public void AssemblyView_TakesItsName_ANumberedOneWhenTaken_AndIsLoggedWhenNoneIsFree()
        {
            var doc = new Document();
            foreach (string name in new[] { "A Front", "A Front1", "B Front", "B Front1", "B Front2", "B Front3", "B Front4" })
                doc.AddElement(new View()).Name = name;
            View free = doc.AddElement(new View()), second = doc.AddElement(new View()), last = doc.AddElement(new View()), taken = doc.AddElement(new View());
            AssemblyErrorLoger.Init();
            var item = new ViewConfigItem();

            Assert.True(item.SetViewName(free, "Side", "C "));
            Assert.True(item.SetViewName(second, "Front", "A ", true));
            Assert.False(item.SetViewName(last, "Front", "B ", true));
            Assert.False(item.SetViewName(taken, "Front", "A "));

            Assert.Equal("C Side", free.Name);
            Assert.Equal("A Front2", second.Name);
            Assert.Equal(new[] { last.Id, taken.Id }, AssemblyErrorLoger.LogItems.Select(x => x.ElementId));
            var logged = AssemblyErrorLoger.LogItems[0];
            Assert.Equal(ReportItemType.SettingAssemblyViewNameFailed, logged.ItemType);
            Assert.Contains("B Front", logged.Message);
        }

        /// <summary>
        /// Filter from BasisZ and BasisY: a member along -Z is accepted even though it points the
        /// opposite way, one rising diagonally in the XZ plane is refused, and a wall is refused.
        /// </summary>
        [Fact]
        public void ExternalElementFilter_AcceptsAParallelMemberAndRefusesACrossingOne()
        {
            var doc = new Document();
            FamilyInstance Member(XYZ end)
            {
                var member = doc.AddElement(new FamilyInstance());
                member.Location = new LocationCurve(member, Line.CreateBound(XYZ.Zero, end));
                return member;
            }

            var filter = ExternalElementSelectionFilter.GetFilter(XYZ.BasisZ, XYZ.BasisY);

            Assert.True(filter.AllowElement(Member(new XYZ(0, 0, -3))));
            Assert.False(filter.AllowElement(Member(new XYZ(1, 0, 1))));
            Assert.False(filter.AllowElement(doc.AddElement(new Wall())));
        }

        /// <summary>
        /// Captions come in the enum's declaration order; a value with no declared member, such as
        /// 7, is expected to give an empty caption.
        /// </summary>
        [Fact]
        public void LocalizedEnum_GivesEachValueItsCaptionInDeclarationOrder()
        {
            var extension = new LocalizedEnumOrdered(typeof(ExtendEndType));

            var items = ((DisplayModel<object>[])extension.ProvideValue(null)).Select(x => x.Name);

            Assert.Equal(new[] { "None", "in \"L\" Connection", "in \"T\" Connection", "in \"L\" or \"T\" Connection" }, items);
            Assert.Equal("", extension.GetMultilanguageString((ExtendEndType)7));
        }
    }
}
