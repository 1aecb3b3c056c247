/*
 * Holds a plate's connection block and extra settings, and reads common type info from the first
 * item of the block's definition.
 */
using System.Linq;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Model
{
    public class PlateSettings
    {
        /// <summary>
        /// Defaults to null, in which case GetFirstCommonTypeInfoBase returns null.
        /// </summary>
        public CustomConnectionBase Block { get; set; } = null;

        public PlateAdditionalSettings Settings { get; set; } = new PlateAdditionalSettings();

        public CommonTypeInfoBase GetFirstCommonTypeInfoBase()
        {
            CustomConnectionBase block = Block;
            if (block == null) return null;

            var definition = block.Definition;
            if (definition == null) return null;

            var items = definition.Items;
            if (items == null) return null;

            // An empty item list, or a first item with no type definition, also yields null rather
            // than throwing.
            return items.FirstOrDefault()?.TypeDefinition?.ToCommonTypeInfoBase();
        }
    }
}
