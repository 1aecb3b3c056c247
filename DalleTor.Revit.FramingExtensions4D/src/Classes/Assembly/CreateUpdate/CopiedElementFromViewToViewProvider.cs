/*
 * Reads and writes CopiedElementFromViewToViewInfo on elements through the schema that
 * CopiedElementFromViewToViewInfoSchemaProvider supplies.
 */
using DalleTor.Common.Persistance.ExtendedData;
using DalleTor.Common.ValueProviders.Interfaces;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate
{
    public class CopiedElementFromViewToViewProvider : InfoFromExtendedDataSchemaProvider<CopiedElementFromViewToViewInfo>, IValueSetter<Element, CopiedElementFromViewToViewInfo>
    {
        public CopiedElementFromViewToViewProvider() : base(new CopiedElementFromViewToViewInfoSchemaProvider())
        {
        }

        /// <summary>
        /// Returns true even when PersistanceSchemaProvider is null and nothing was saved.
        /// </summary>
        public bool SetValue(Element element, CopiedElementFromViewToViewInfo info)
        {
            PersistanceSchemaProvider?.Provide().SaveInfo(element, info);
            return true;
        }

        public bool ClearPersistedData(Element element)
        {
            PersistanceSchemaProvider?.Provide().DeleteAllFrom(element);
            return true;
        }

        public bool HasInfo(Element element)
        {
            // `is true` turns a null from either `?.` into false, so a missing provider or schema
            // reads as "not copied".
            return PersistanceSchemaProvider?.Provide()?.HasInfo(element) is true;
        }
    }
}
