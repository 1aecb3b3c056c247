/*
 * Checks that every string key the product looks up has an entry in the string table. It reads
 * each .cs and .xaml file under Root, skipping any path with a tests, stubs, obj or bin folder,
 * and pulls keys out with the three patterns. It then fails with a list of the keys for which
 * Localization.GetString gives null, each paired with the file it came from.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ac.Mui;
using Xunit;

namespace DalleTor.Tests.Ac
{
    public class StringTableTests
    {
        /// <summary>
        /// Five folders above the test's run folder; the scan starts here, so a different output
        /// folder depth changes which files are read.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));

        // The literal key of a look-up (not one that a value is added to), and a key that XAML captions name.
        private static readonly Regex[] LookUps =
        {
            new Regex("GetString\\(\\s*\\(?\\s*\"([^\"]+)\"(?!\\s*\\+)"),
            new Regex("\"([^\"]+)\"\\s*\\.GetString\\("),
            new Regex("LocalizedString\\s+(\\w+)\\}"),
        };

        [Fact]
        public void EveryKeyTheCodeLooksUpIsInTheStringTable()
        {
            var missing = Directory.EnumerateFiles(Root, "*.*", SearchOption.AllDirectories)
                .Where(x => (x.EndsWith(".cs") || x.EndsWith(".xaml")) && !Regex.IsMatch(x, "[\\\\/](tests|stubs|obj|bin)[\\\\/]"))
                .SelectMany(x => LookUps.SelectMany(r => r.Matches(File.ReadAllText(x)).Cast<Match>())
                    .Select(m => m.Groups[1].Value).Where(key => Localization.GetString(key, null) == null)
                    .Select(key => key + " (" + Path.GetFileName(x) + ")"))
                .Distinct().ToList();

            Assert.Empty(missing);
        }
    }
}
