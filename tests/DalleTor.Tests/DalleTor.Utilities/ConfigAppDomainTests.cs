/*
 * Checks what each ConfigAppDomain slot returns after init and the setters. The help URL and
 * display name come from InitAppDomain. The active function set before init reads back as empty. A
 * blank desired language gives "en" for a fallback of "fr".
 */
using DalleTor.Utilities.AppDomainUtils;
using Xunit;

namespace DalleTor.Tests.Utilities
{
    [Collection(UserFolderCollection.Name)]
    public class ConfigAppDomainTests
    {
        [Fact]
        public void SlotsKeepWhatWasSetForTheOtherAddIns()
        {
            // Set before InitAppDomain, which the assertion below shows clears it.
            ConfigAppDomain.SetActiveFunction("Split");
            ConfigAppDomain.InitAppDomain("de", UserFolderFixture.Product, UserFolderFixture.SubProduct, "https://help/walls", "Smart Walls");
            ConfigAppDomain.SetDesiredLanguage(" ");
            ConfigAppDomain.SetComponentName("SmartWalls");
            ConfigAppDomain.SetComponentLibaryPath("lib\\walls");

            Assert.Equal("https://help/walls", ConfigAppDomain.GetHelpUrl());
            Assert.Equal("Smart Walls", ConfigAppDomain.GetComponentDisplayName());
            Assert.Equal("", ConfigAppDomain.GetActiveFunction());
            Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage("fr"));
            Assert.Equal("SmartWalls", ConfigAppDomain.GetComponentName());
            Assert.Equal("lib\\walls", ConfigAppDomain.GetComponentLibaryPath());
        }
    }
}
