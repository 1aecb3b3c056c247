/*
 * Builds a list of Revit elements from a given document, selected by a type fixed at construction;
 * each Provide call runs a fresh query through CollectorUtils.
 */
using Autodesk.Revit.DB;
using System;
using DalleTor.Common.ValueProviders.Interfaces;
using System.Collections.Generic;
using DalleTor.ElementUtils;



namespace DalleTor.Common.ValueProviders.Implementations.ElementValues
{
    public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
    {
        private Type _type;
        public ElementsProviderOfType(Type type)
        {
            _type = type;
        }

        /// <summary>
        /// Nothing is cached, so each call reflects the document as it stands then.
        /// </summary>
        public List<Element> Provide(Document doc)
        {
            return CollectorUtils.GetElementsOfCategoryClass(
                    doc,
                    _type);
        }
    }
}
