using System.Windows;
using Localization = Ac.Mui.Localization;
using DalleTor.Wpf.Extensions.Base;

namespace DalleTor.SplitExtentions.View.ProfileSplitSettings;

/// <summary>
/// Window of the split by spacing settings; its view model closes it through CloseView.
/// </summary>
public partial class SplitBySpacingSettingsWindow : Window {
	/// <param name="showRepository">Shows the stored configurations with their save, save as
	/// and rename commands</param>
	public SplitBySpacingSettingsWindow( bool showRepository ) {
		InitializeComponent();
		repositoryPanel.Visibility = showRepository ? Visibility.Visible : Visibility.Collapsed;
		saveButton.Content = Localization.GetString( "buttonSave" );
		saveAsButton.Content = Localization.GetString( "buttonSaveAs" );
		renameButton.Content = Localization.GetString( "buttonRename" );
		gapLabel.Text = Localization.GetString( "labelSplitGap" );
		okButton.Content = Localization.GetString( "buttonOk" );
		cancelButton.Content = Localization.GetString( "buttonCancel" );
	}

	/// <summary>
	/// Gets or sets the label of the panel size / split spacing
	/// </summary>
	public string PanelSplitSpacingSizeLabel {
		get { return panelSplitSpacingSizeLabel.Text; }
		set { panelSplitSpacingSizeLabel.Text = value; }
	}

	/// <summary>
	/// Closes the window with the view model's result.
	/// </summary>
	public void CloseView( bool result ) {
		DialogResult = result;
	}

	private void Window_Loaded( object sender, RoutedEventArgs e ) {
		( DataContext as ViewModelBaseWithUIValidation )?.ViewLoaded();
	}
}
