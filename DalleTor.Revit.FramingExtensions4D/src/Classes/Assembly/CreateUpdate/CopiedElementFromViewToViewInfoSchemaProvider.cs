/*
 * Defines the extensible storage schema used to store CopiedElementFromViewToViewInfo on elements.
 * Stored data is matched by the fixed GUID, so changing it would orphan existing tags.
 */
using System;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementUtils.PersistanceUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    public class CopiedElementFromViewToViewInfoSchemaProvider : IProvider<GeneralElementSchema<CopiedElementFromViewToViewInfo>>
    {
        public GeneralElementSchema<CopiedElementFromViewToViewInfo> Provide()
        {
            return new GeneralElementSchema<CopiedElementFromViewToViewInfo>(new Guid("784412A7-16DE-4FF2-A9FA-472A757CDD26"), "Tools4Revit_Copied_Element_From_View_Schema", "Entity for persisting copied element infos", "Info");
        }
    }
}
