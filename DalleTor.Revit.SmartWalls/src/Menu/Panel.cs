namespace DalleTor.Revit.SmartWalls.Menu
{
    /// <summary>
    /// The menu model's panel, named here so that CreateMenu's Panel is this one and not
    /// System.Windows.Forms.Panel.
    /// </summary>
    class Panel : Ac.AppApi.Models.RevitRibon.Panel
    {
        public Panel(string id, string name) : base(id, name)
        {
        }
    }
}
