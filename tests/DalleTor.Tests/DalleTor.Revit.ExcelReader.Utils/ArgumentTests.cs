/*
 * Checks that an Argument read through IArgument gives back the value it was built with.
 */
using DalleTor.Revit.ExcelReader.Utils;
using Xunit;

namespace DalleTor.Tests.ExcelReaderUtils
{
    public class ArgumentTests
    {
        [Fact]
        public void Value_IsTheWrappedValue()
        {
            IArgument<string> argument = new Argument<string>("B2");

            Assert.Equal("B2", argument.Value);
        }
    }
}
