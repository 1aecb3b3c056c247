/*
 * Checks that the attribute, read back as a DescriptionAttribute, yields its default text framed
 * by the given prefix and suffix when its key is missing from the string table: "<Half>".
 */
using System.ComponentModel;
using DalleTor.SplitExtentions.HelperClasses;
using Xunit;

namespace DalleTor.Tests.SplitExtentions
{
    public class LocalizedAttributeSplitExtensionsTests
    {
        private enum Sample
        {
            [LocalizedAttributeSplitExtensions("sampleKeyNotInTable", "Half", "<", ">")]
            Half,
        }

        [Fact]
        public void Description_FramesTheDefaultOfAKeyMissingFromTheStringTable()
        {
            var attribute = (DescriptionAttribute)typeof(Sample).GetField("Half").GetCustomAttributes(typeof(DescriptionAttribute), false)[0];

            Assert.Equal("<Half>", attribute.Description);
        }
    }
}
