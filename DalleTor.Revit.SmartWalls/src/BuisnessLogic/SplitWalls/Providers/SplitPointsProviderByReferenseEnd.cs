using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DalleTor.Common.ValueProviders.Interfaces;
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.Classes.WallInformation;
using DalleTor.SplitExtentions.Enums;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.SplitWalls.Providers
{
    /// <summary>
    /// The split points of each wall by the spacing chosen for it (by its unique id), e.g. from
    /// the end the user picked; none for a wall without one.
    /// </summary>
    public class SplitPointsProviderByReferenseEnd : IValueProvider<WallInfo, List<XYZ>>
    {
        private readonly DocumentContainer _docH;
        private readonly List<Tuple<string, SpacingType>> _elementIdSpacingTypes;

        public SplitPointsProviderByReferenseEnd(DocumentContainer docH, List<Tuple<string, SpacingType>> elementIdSpacingTypes)
        {
            _docH = docH;
            _elementIdSpacingTypes = elementIdSpacingTypes;
        }

        public List<XYZ> Provide(WallInfo input)
        {
            Tuple<string, SpacingType> spacing = _elementIdSpacingTypes.Find(x => x.Item1 == input.UniqueId);
            return spacing == null ? null : new SplitPointsProvider(_docH, spacing.Item2).Provide(input);
        }
    }
}
