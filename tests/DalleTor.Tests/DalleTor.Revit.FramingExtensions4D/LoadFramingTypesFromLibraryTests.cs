/*
 * Builds a temporary library of empty .rfa files plus a shared-parameter text file, then checks
 * the load-families view model and the loading of each chosen catalogue. A saved custom folder and
 * overwrite choice are persisted first and read back through GetLoadFamiliesViewModel. Each folder
 * is then loaded with LoadAllRFAFromLibrary and has its OST shared-parameter files applied, each
 * folder in its own transaction. Dispose deletes the temporary root after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DalleTor.Revit.Extentions.Migrate2014;
using DalleTor.Revit.FramingExtensions4D.Classes.Library;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp;
using DalleTor.Tests.Utilities;
using Xunit;

namespace DalleTor.Tests.Framing4D
{
    [Collection(UserFolderCollection.Name)]
    public class LoadFramingTypesFromLibraryTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own GUID-named root.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "DalleTor.Tests.Library." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Writes a file under the root, creating its folders, and returns the folder that holds it
        /// rather than the file's path.
        /// </summary>
        private string AddFile(string relativePath, string content = "")
        {
            string path = Path.Combine(_root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return Path.GetDirectoryName(path);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Main Families and Steel are library subfolders, and Company sits outside the library
        /// with a nested Sub folder and a shared-parameter file.
        /// </summary>
        [Fact]
        public void ChosenCataloguesLoadEachInItsOwnTransactionAndTheChoicesAreReadBack()
        {
            string library = Path.Combine(_root, "Library");
            AddFile(@"Library/Main Families/Stud.rfa");
            AddFile(@"Library/Main Families/Plate.rfa");
            // Loading Main Families is expected to return only "Plate" and "Stud", so this file
            // adds no family of its own.
            AddFile(@"Library/Main Families/Plate.0001.rfa");
            AddFile(@"Library/Steel/Beam.rfa");
            AddFile(@"Company/Sub/Bracket.rfa");
            // Tab-separated shared-parameter file with one group and one TEXT parameter; after
            // loading Company exactly one parameter binding is expected.
            AddFile(@"Company/OST_StructuralFraming.txt", "*GROUP\tID\tNAME\nGROUP\t1\tCompany\nPARAM\t" + Guid.NewGuid() + "\tSupplier\tTEXT\t\t1\t1\t\t1\n");

            // Company is saved as a selected custom item with overwrite set. The view model is
            // expected to list both library subfolders with only Main Families selected, return
            // the custom item with its path as display name, and keep OverwriteParameters true.
            var saved = new MultiSelectItemWithBrowseCommandModel { Item = Path.Combine(_root, "Company"), IsSelected = true };
            new LoadFramingTypesFromLibraryModel(new List<MultiSelectItemWithBrowseCommandModel> { saved }, true).Persist();

            var model = LoadFramingTypesFromLibraryService.GetLoadFamiliesViewModel(library);
            Assert.Equal(new[] { ("Main Families", true), ("Steel", false) }, model.Items.ItemsEditable.OrderBy(x => x.DisplayName).Select(x => (x.DisplayName, x.IsSelected)));
            var custom = Assert.Single(model.CustomItems.Items);
            Assert.Equal((saved.Item, saved.Item, true), (custom.Item, custom.DisplayName, custom.IsSelected));
            Assert.True(model.OverwriteParameters);

            var doc = new Document();
            new UIApplication(new Autodesk.Revit.ApplicationServices.Application()).OpenDocument(doc);
            var transaction = new Transaction(doc, "Load families");
            // Loads one folder and applies its shared-parameter files inside one start and commit
            // of the same transaction, returning the loaded family names sorted.
            List<string> LoadInOwnTransaction(string folder, SearchOption searchOption)
            {
                transaction.Start();
                List<Family> families = doc.LoadAllRFAFromLibrary(folder, true, "none", "caption", true, searchOption, model.OverwriteParameters, true);
                FramingSharedParameterStartupCreator.CreateSharedParametersFromOstFiles(doc, folder);
                transaction.Commit();
                return families.Select(x => x.Name).OrderBy(x => x).ToList();
            }

            Assert.Equal(new[] { "Plate", "Stud" }, LoadInOwnTransaction(Path.Combine(library, "Main Families"), SearchOption.TopDirectoryOnly));
            Assert.Equal(new[] { "Beam" }, LoadInOwnTransaction(Path.Combine(library, "Steel"), SearchOption.TopDirectoryOnly));
            // AllDirectories reaches Bracket.rfa in the nested Sub folder.
            Assert.Equal(new[] { "Bracket" }, LoadInOwnTransaction(custom.Item, SearchOption.AllDirectories));
            Assert.Equal(new[] { "Beam", "Bracket", "Plate", "Stud" }, new FilteredElementCollector(doc).OfClass(typeof(Family)).Select(x => x.Name).OrderBy(x => x));
            Assert.Equal(1, doc.ParameterBindings.Size);

            // Steel is loaded again: with the fifth argument true the call returns Beam again,
            // with it false it returns nothing.
            transaction.Start();
            Assert.Equal(new[] { "Beam" }, doc.LoadAllRFAFromLibrary(Path.Combine(library, "Steel"), false, "", "", true, SearchOption.TopDirectoryOnly, false, true).Select(x => x.Name));
            Assert.Empty(doc.LoadAllRFAFromLibrary(Path.Combine(library, "Steel"), false, "", "", false, SearchOption.TopDirectoryOnly, false, true));
            transaction.Commit();
        }
    }
}
