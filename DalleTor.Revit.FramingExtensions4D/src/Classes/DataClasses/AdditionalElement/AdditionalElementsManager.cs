/*
 * Keeps the creation data of a frame's additional members in two lists, one vertical and one
 * horizontal; both start empty, so they can be looped over right away.
 */
using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement.Vertical.AdditionalStud;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement
{
    /// <summary>
    /// The additional vertical and horizontal members a frame lists.
    /// </summary>
    public class AdditionalElementsManager
    {
        public List<AdditionalVerticalCreateData> Vertical { get; set; } = new List<AdditionalVerticalCreateData>();

        /// <summary>
        /// Each item names the start and end stud segments it spans.
        /// </summary>
        public List<AdditionalElementCreateData> Horizontal { get; set; } = new List<AdditionalElementCreateData>();
    }
}
