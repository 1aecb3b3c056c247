/*
 * Asks the user to pick several elements in the model with a localized caption. ModelLineFilter
 * accepts only model lines, and the picks are returned cast to ModelLine.
 */
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementUtils;
using DalleTor.ElementUtils.SelectionFilter;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.BeamsFromModelLines
{
    public class ModelLinesFromModelProvider : IProvider<IEnumerable<ModelLine>>
    {
        private readonly UIDocument _uiDoc;

        public ModelLinesFromModelProvider(UIDocument uiDoc)
        {
            _uiDoc = uiDoc;
        }

        public IEnumerable<ModelLine> Provide()
        {
            return SelectionUtils
                .PromptUserToSelectInModelMulti(_uiDoc, ObjectType.Element, new ModelLineFilter(),
            Localization.GetString("globalCaptionSelectModelLines")).Cast<ModelLine>();
        }
    }
}
