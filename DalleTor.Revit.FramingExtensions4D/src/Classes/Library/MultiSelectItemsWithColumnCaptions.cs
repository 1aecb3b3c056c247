/*
 * Holds a list's rows and its column captions, and decides whether the rows are bound grouped or
 * flat.
 */
using DalleTor.Wpf.Extensions.Base;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class MultiSelectItemsWithColumnCaptions<T> : BindableBase
    {
        public string SelectColumnCaption { get; set; }
        public string DisplayColumnCaption { get; set; }

        /// <summary>
        /// Returns a ListCollectionView grouped by GroupName when any row has a non-blank group,
        /// and the plain list otherwise. A new view is built on each read, so changes to
        /// ItemsEditable appear only when Items is read again.
        /// </summary>
        public object Items
        {
            get
            {
                if (ItemsEditable.Any(x => !string.IsNullOrWhiteSpace(x.GroupName)))
                {
                    ListCollectionView lcv = new(ItemsEditable);
                    lcv.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
                    return lcv;
                }
                else
                {
                    return ItemsEditable;
                }
            }
        }

        public List<MultiSelectItemModel<T>> ItemsEditable { get; set; } = new();
    }
}
