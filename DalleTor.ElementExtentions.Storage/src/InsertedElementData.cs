/*
 * Keeps a list of pairs that link a related Revit element to an inserted one, adding them in order
 * and removing them by the inserted element's UniqueId.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DalleTor.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {

        public List<InsertedElementDataItem> Items;
        public InsertedElementData( )
        {
            this.Items = new List<InsertedElementDataItem>();
        }

        public InsertedElementDataItem AddItem ( Element RelatedElement , Element InsertedElement )
        {
            var item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            AddItem(item);
            return item;
        }
        public void AddItem ( InsertedElementDataItem item )
        {
            
                // Items is a public field that can be set to null, so the list is recreated before
                // adding.
                if ( Items == null )
                {
                    Items = new List<InsertedElementDataItem>();
                }
                this.Items.Add(item);
            
        }

        public void Delete( Element Inserted )
        {
            if(Items!=null)
            {
                foreach ( var item in Items )
                {
                    if ( item.InsertedElement.UniqueId == Inserted.UniqueId )
                    {
                        Items.Remove(item);
                        // Returning right after Remove keeps the foreach from moving on over the
                        // changed list, which would throw; only the first match is removed.
                        return;
                    }
                }
            }


        }


    }
}
