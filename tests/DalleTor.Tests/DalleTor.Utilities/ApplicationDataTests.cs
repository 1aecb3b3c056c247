/*
 * Tests ApplicationData's per-user files inside the temporary folder of UserFolderFixture, shared
 * through the collection so these tests run one at a time with the others using it. They cover
 * where the settings folder lies, how a file name is chosen when the file exists, XML saving and
 * loading, and renaming and deleting. They also cover the library path entries kept on a
 * controlled application.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.UI;
using DalleTor.Utilities.AppDomainUtils;
using Xunit;
using static DalleTor.Utilities.AppDomainUtils.ApplicationData;

namespace DalleTor.Tests.Utilities
{
    [Collection(UserFolderCollection.Name)]
    public class ApplicationDataTests
    {
        private readonly UserFolderFixture _fixture;

        public ApplicationDataTests(UserFolderFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SettingsFolderIsProductThenSubProductUnderAppData()
        {
            // The fixture points the per-user folder at Root, so settings go to
            // Root\Product\SubProduct.
            string expected = Path.Combine(_fixture.Root, UserFolderFixture.Product, UserFolderFixture.SubProduct);

            Assert.Equal(expected, ApplicationData.GetApplicationDataAndToolFolder());
            Assert.True(Directory.Exists(ApplicationData.GetFolderInApplicationDataAndToolFolder("Window Settings")));
        }

        [Theory]
        [InlineData(FileExistsAction.None, "a.xml", true)]
        [InlineData(FileExistsAction.Delete, "a.xml", false)]
        [InlineData(FileExistsAction.DeleteOrAddIndex, "a.xml", false)]
        [InlineData(FileExistsAction.AddIndex, "a1.xml", true)]
        public void FilePathFollowsTheExistsAction(FileExistsAction action, string expectedName, bool existingKept)
        {
            // None only builds the path; writing to it makes the file the action must deal with.
            string existing = ApplicationData.GetFileName("a.xml", FileExistsAction.None);
            File.WriteAllText(existing, "x");

            // None and AddIndex keep the existing file, AddIndex returning a1.xml instead; Delete
            // and DeleteOrAddIndex delete it and return a.xml.
            string path = ApplicationData.GetFileName("a.xml", action);

            Assert.Equal(expectedName, Path.GetFileName(path));
            Assert.Equal(existingKept, File.Exists(existing));
        }

        [Fact]
        public void AFileNameInANewFolderGetsItsOwnFoldersMadeButNoFolderOfItsName()
        {
            string folder = Path.Combine(_fixture.Root, "InFolder");

            // The name's folder part, Sub, is created, while the last part is left for the file.
            string path = ApplicationData.GetFileNameInFolder("Sub\\a.xml", folder, FileExistsAction.None);
            File.WriteAllText(path, "x");

            Assert.True(Directory.Exists(Path.Combine(folder, "Sub")));
            Assert.False(Directory.Exists(Path.Combine(folder, "Sub", "a.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "Sub", "a.xml")));
        }

        [Fact]
        public void XmlIsSavedAndLoadedAndAMissingFileGivesNull()
        {
            ApplicationData.SerializeXml(new List<string> { "Wall 1", "Wall 2" }, "walls.xml");

            Assert.Equal(new List<string> { "Wall 1", "Wall 2" }, ApplicationData.DeserializeXml(typeof(List<string>), "walls.xml"));
            Assert.Null(ApplicationData.DeserializeXml(typeof(List<string>), "missing.xml"));
        }

        [Fact]
        public void FileIsRenamedAndDeleted()
        {
            ApplicationData.SerializeXml(new List<string> { "x" }, "old.xml");

            // Names are resolved in the settings folder, so GetFilePath finds the renamed file
            // there.
            ApplicationData.RenameFile("old.xml", "new.xml");
            Assert.False(File.Exists(ApplicationData.GetFilePath("old.xml")));
            Assert.True(File.Exists(ApplicationData.GetFilePath("new.xml")));

            ApplicationData.DeleteFile("new.xml");
            Assert.False(File.Exists(ApplicationData.GetFilePath("new.xml")));
        }

        [Fact]
        public void LibraryPathIsStoredUnderT4BAndOldEntriesGo()
        {
            var application = new UIControlledApplication();
            // An entry under the T4R prefix; setting the path removes it and stores the new one as
            // "T4B Walls".
            application.ControlledApplication.SetLibraryPaths(new Dictionary<string, string> { { "T4R Walls", "old" } });

            ApplicationData.SetLibraryPaths(application, "Walls", "lib");

            Assert.Equal(new Dictionary<string, string> { { "T4B Walls", "lib" } }, application.ControlledApplication.GetLibraryPaths());
        }

        [Fact]
        public void LibraryPathIsRemovedOnlyWhileItHoldsThePathAdded()
        {
            var application = new UIControlledApplication();
            ApplicationData.SetLibraryPaths(application, "Walls", "lib");

            // A path differing from the stored one leaves the entry; only the matching path
            // removes it.
            ApplicationData.RemoveLibraryPath(application, "Walls", "changed");
            Assert.Single(application.ControlledApplication.GetLibraryPaths());

            ApplicationData.RemoveLibraryPath(application, "Walls", "lib");
            Assert.Empty(application.ControlledApplication.GetLibraryPaths());
        }
    }
}
