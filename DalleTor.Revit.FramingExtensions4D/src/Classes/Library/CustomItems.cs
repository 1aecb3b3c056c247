/*
 * Holds the user's own catalogue folders for the load dialog, plus the caption shown above their
 * column.
 */
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library;

public class CustomItems
{
    public string DisplayColumnCaption { get; set; } = Ac.Mui.Localization.GetString("globalCaptionCompanyCatalogName");
    public List<MultiSelectItemWithBrowseCommandModel> Items { get; set; } = new();
}
