/*
 * Element categories a smart details rule can be limited to, each with a localization key and
 * caption. Values are explicit 0 to 12 with no gaps. allcategories, 0, is both the default value
 * and the choice captioned All Categories.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations
{
    public enum SelectCategory
    {
        [LocalizationKeyAttribute("cAllCategories", "All Categories", "")]
        allcategories = 0,

        [LocalizationKeyAttribute("globalCaptionGenericModel", "Generic Model", "")]
        genericmodel = 1,
        [LocalizationKeyAttribute("globalCaptionStructuralFraming", "Structural Framing", "")]
        structuralframing = 2,
        [LocalizationKeyAttribute("globalCaptionStrucutralConnection", "Structural Connections", "")]
        structuralconnections = 3,

        /// <summary>
        /// Members from 4 on are MEP fittings, equipment, accessories and hangers, following the
        /// generic model and two structural categories at 1 to 3.
        /// </summary>
        [LocalizationKeyAttribute("globalCaptionCableTrayFittings", "Cable Tray Fittings", "")]
        CableTrayFitting = 4,

        [LocalizationKeyAttribute("globalCaptionConduitFittings", "Conduit Fittings", "")]
        ConduitFitting = 5,

        [LocalizationKeyAttribute("globalCaptionDuctFittings", "Duct Fittings", "")]
        DuctFitting = 6,

        [LocalizationKeyAttribute("globalCaptionPipeFittings", "Pipe Fittings", "")]
        PipeFitting = 7,

        [LocalizationKeyAttribute("globalCaptionMechanicalEquipment", "Mechanical Equipment", "")]
        MechanicalEquipment = 8,

        [LocalizationKeyAttribute("globalCaptionElectricalEquipment", "Electrical Equipment", "")]
        ElectricalEquipment = 9,

        [LocalizationKeyAttribute("globalCaptionDuctAccessories", "Duct Accessories", "")]
        DuctAccesories = 10,

        [LocalizationKeyAttribute("globalCaptionPipeAccessories", "Pipe Accessories", "")]
        PipeAccesories = 11,

        [LocalizationKeyAttribute("globalCaptionFabricationHangers", "Fabrication Hangers", "")]
        FabricationDuctwork = 12,
    }
}
