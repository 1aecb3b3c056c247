/*
 * Plain display models for the insert-details dialog: a summary of the selected elements with
 * total, empty-mark and per-category counts, plus a name-and-count pair for each category.
 */
using Ac.Mui;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations;
using ComboBox = System.Windows.Controls.ComboBox;
using DalleTor.CommonControls.UI.TreeConfiguration;
using static DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers.FilterSmartDetailsTreeViewModelRepository;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Controllers;
using DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs;
using Prism.Events;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.VM.InserdDetailsDialog
{
    public class SelectedElementsForInserting
    {
        public string PluralElementEmptyMarkCount
        {
            get
            {
                // Only a count of exactly 1 takes the singular label; 0 and 2 both give
                // "Elements".
                if (EmptyMarkCount == 1)
                {
                    return Localization.GetString("globalCaptionElement", "Element");
                }

                return Localization.GetString("globalCaptionElements", "Elements");
            }
        }

        public bool ShowEmptyMarkItems
        {
            get
            {
                // Empty-mark rows show only when the count is positive.
                return EmptyMarkCount > 0;
            }
        }

        public bool ShowSelectedCounts { get; set; } = true;

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string CurrentCategory { get; set; } = "";
        public int TotalCount { get; set; }
        public int EmptyMarkCount { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<CatageoryNameAndElementCount> SelectedCategories { get; set; }
    }
    public class CatageoryNameAndElementCount
    {
        public CatageoryNameAndElementCount(string categoryName, int elementCount)
        {
            CategoryName = categoryName;
            ElementCount = elementCount;
        }

        public string CategoryName { get; set; }
        public int ElementCount { get; set; }
    }
}
