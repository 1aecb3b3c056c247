/*
 * Internal contract: a settable map from ThemeResourceKey to untyped theme values.
 */
using System.Collections.Generic;

namespace DalleTor.Wpf.Styles
{
	internal interface IThemeResources
	{
		Dictionary<ThemeResourceKey, object> ThemeResourceValues { get; set; }
	}
}
