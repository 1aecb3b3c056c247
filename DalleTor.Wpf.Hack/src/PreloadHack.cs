/*
 * Creates and discards one instance of each of six types, which makes the runtime load their
 * defining assemblies when Load runs.
 */
namespace DalleTor.Wpf.Hack
{
    public static class PreloadHack
    {
        public static void Load()
        {
            // The new objects are never kept, so construction and any constructor side effects are
            // all these lines do.
            new DalleTor.Wpf.Extensions.WpfStylesHack();
            new DalleTor.Wpf.Styles.WpfStylesHack();
            new DalleTor.Wpf.Controls.Hack();
            new DalleTor.Wpf.Common.Hack();
            new Ac.WpfControls.IntegerUpDown();
            new DalleTor.TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
        }
    }
}
