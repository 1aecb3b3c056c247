/*
 * Attribute text is looked up by key through Localization.GetString on each read of Description,
 * with a fallback text and an optional prefix and postfix.
 */
using Ac.Mui;
using System.ComponentModel;

namespace DalleTor.SplitExtentions.HelperClasses;

public class LocalizedAttributeSplitExtensions : DescriptionAttribute {
	private string _defaultValue;

	private string _postfix;

	private string _prefix;

	public LocalizedAttributeSplitExtensions( string displayNameKey, string defaultValue, string prefix,
		string postfix ) : base( displayNameKey ) {
		_defaultValue = defaultValue;
		_prefix = prefix;
		_postfix = postfix;
	}

	/// <summary>
	/// Empty prefix and postfix leave Description as just the localized text.
	/// </summary>
	public LocalizedAttributeSplitExtensions( string displayNameKey, string defaultValue ) :
		this( displayNameKey, defaultValue, "", "" ) {
	}

	/// <summary>
	/// DescriptionValue is the key passed to the base constructor.
	/// </summary>
	public override string Description => _prefix +
	                                      Localization.GetString( DescriptionValue,
		                                      _defaultValue ) + _postfix;
}
