/*
 * Contract for an interlocking rule. The collaborators are settable properties: document
 * container, wall end configuration, wall creator and split schema provider. Predicate returns a
 * bool for given arguments.
 */
using DalleTor.ElementExtentions;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallByProfileByVectorsProvider;
using DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingPersistance;
using DalleTor.Revit.SmartWalls.Classes.DTO;
using DalleTor.Revit.SmartWalls.Classes.Enums;
using DalleTor.Revit.SmartWalls.Classes.Profile.Interfaces;
using Autodesk.Revit.DB;
using System;
using Autodesk.Revit.UI;

namespace DalleTor.Revit.SmartWalls.BuisnessLogic.WallsInterlocking.InterlockingRules
{
    public interface IInterlockingRule
    {
        DocumentContainer DocH { get; set; }
        WallEndInterlockConfiguration Config { get; set; }
        WallByProfileByVectorsCreator WallByProfileByVectorsCreator { get; set; }
        InterlockingSplitSchemaProvider InterlockingSchemaProvider { get; set; }

        /// <summary>
        /// Calculate and Modify take the same InterlockingRuleArgs and return an
        /// InterlockingRuleResult.
        /// </summary>
        InterlockingRuleResult Calculate(InterlockingRuleArgs args);
        InterlockingRuleResult Modify(InterlockingRuleArgs args);
        bool Predicate(InterlockingRuleArgs args);
    }
}
