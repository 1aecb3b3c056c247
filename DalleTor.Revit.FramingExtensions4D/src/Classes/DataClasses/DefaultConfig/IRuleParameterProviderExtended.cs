namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    /// <summary>
    /// Adds a group name and a handler whose signature matches DataGridView.CellValueChanged, so it
    /// can be subscribed to that event directly.
    /// </summary>
    public interface IRuleParameterProviderExtended : IRuleParameterProvider
    {
        void CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e);
        string GroupName { get; set; }
    }
}
