/*
 * Gives the value a Revit element holds under a schema: each call asks the provider for the
 * current schema and passes the element to that schema's GetInfo.
 */
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementUtils.PersistanceUtils;

namespace DalleTor.Common.Persistance.ExtendedData
{
    /// <summary>
    /// Reads the T kept on an element through the schema its provider gives.
    /// </summary>
    public class InfoFromExtendedDataSchemaProvider<T> : IValueProvider<Element, T>
    {
        public InfoFromExtendedDataSchemaProvider(IProvider<GeneralElementSchema<T>> persistanceSchemaProvider)
        {
            PersistanceSchemaProvider = persistanceSchemaProvider;
        }

        protected IProvider<GeneralElementSchema<T>> PersistanceSchemaProvider { get; }

        public T Provide(Element element)
        {
            // With no provider, the result is T's default (null for reference types), and the
            // element is not read.
            return PersistanceSchemaProvider == null ? default(T) : PersistanceSchemaProvider.Provide().GetInfo(element);
        }
    }
}
