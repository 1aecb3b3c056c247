/*
 * Resolves Revit family symbols for stored type definitions against a BeamTypesCahce, narrowed by
 * the TypesFilter given at construction. Each result is written back through
 * CheckTypeUtils.SetType. A lookup first tries an exact FindType. For single types it then retries
 * under every material key in the cache, and finally falls back to a family-name match. The
 * boolean handed to SetType is true on the exact path and false on the family-name path. The
 * IsAllLayeredTypesValid overloads walk collections and return false when any item missed the
 * exact lookup. Every method except the constructor catches exceptions, so failures leave types
 * unresolved and return null or false instead of throwing.
 */
using DalleTor.CommonControls.Filtering.Implementations.Persistance;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.Utils;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util;
using DalleTor.Revit.FramingExtensions4D.Classes.Framing.Update.Ridges;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.ViewModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.FaceBasedObjects;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.Details.AdditionalDetails;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    public class TypesChecker
    {
        /// <summary>
        /// Used by every filtered lookup. Only the exact lookup with useFilter false passes null
        /// instead.
        /// </summary>
        private readonly TypesFilter _typesFilter;

        public TypesChecker(TypesFilter typesFilter)
        {
            _typesFilter = typesFilter;
        }

        /// <summary>
        /// Resolution runs in three stages. First comes an exact lookup under the requested
        /// material, then the same lookup under each material key in the cache. The last stage is a
        /// family-name match under the original material. For example, a type missing under wood
        /// but present under steel is returned from the steel pass, and the family-name fallback is
        /// skipped.
        /// </summary>
        public FamilySymbol FindAndSetType(BeamTypesCahce beamCache, StructuralMaterialType materialType, CommonTypeInfoBase commonTypeInfo, bool useFilter = true)
        {
            FamilySymbol result = null;

            try
            {
                if (beamCache != null)
                {
                    result = FindAndSetType(commonTypeInfo, beamCache, materialType, useFilter);

                    // Each failed attempt in this loop has already called SetType with a null
                    // symbol. The loop stops at the first material that yields a symbol.
                    if (result == null && beamCache.TypeUniqueIdToSymbolDataMapp != null)
                    {
                        foreach (StructuralMaterialType type in beamCache.TypeUniqueIdToSymbolDataMapp.Keys)
                        {
                            result = FindAndSetType(commonTypeInfo, beamCache, type, useFilter);

                            if (result != null)
                            {
                                break;
                            }
                        }
                    }

                    if (result == null)
                    {
                        // The fallback always applies _typesFilter and the original material, even
                        // when useFilter is false. Its SetType call comes last, so it overwrites
                        // the nulls recorded by the earlier attempts.
                        result = beamCache.FindTypeByFamilyName(commonTypeInfo, materialType, _typesFilter);
                        CheckTypeUtils.SetType(commonTypeInfo, result, false);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Checks the items of the rotatable connection's custom definition, but the validity
        /// result is discarded. Only the SetType side effects on items that missed the exact lookup
        /// remain. A null anywhere in the chain is swallowed.
        /// </summary>
        public void FindAndSetType(
            FrameConfigurationInfo configuration,
            RotatableConnectionBase rotatableConnection,
            BeamTypesCahce beamCache, 
            StructuralMaterialType materialType)
        {
            try
            {
                IsAllLayeredTypesValid(rotatableConnection.CustomConnection.Definition.Items, beamCache, materialType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes one exact lookup, with or without the filter. SetType is then called with the true
        /// flag even when the result is null, so a miss clears the stored type through this path.
        /// </summary>
        private FamilySymbol FindAndSetType(CommonTypeInfoBase commonTypeInfo,
           BeamTypesCahce beamCache, StructuralMaterialType materialType, bool useFilter = true)
        {
            FamilySymbol result = null;

            try
            {
                if (beamCache != null)
                {
                    if (useFilter)
                    {
                        result = beamCache.FindType(commonTypeInfo, materialType, _typesFilter);
                    }
                    else
                    {
                        result = beamCache.FindType(commonTypeInfo, materialType, null);
                    }

                    CheckTypeUtils.SetType(commonTypeInfo, result, true);
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The left definition is checked whenever present; the right one only when checkRight is
        /// true. Both results are combined, so false on either side gives false. Missing sides
        /// count as valid, and an exception makes the whole result false.
        /// </summary>
        public bool IsAllLayeredTypesValid(CustomTrimmerType customTrimmerType, BeamTypesCahce beamCache, StructuralMaterialType materialType,
            bool checkRight = true)
        {
            bool result = true;

            try
            {
                if (customTrimmerType?.CustomTypeLeft?.Definition?.Items != null)
                {
                    result = IsAllLayeredTypesValid(customTrimmerType.CustomTypeLeft.Definition.Items, beamCache, materialType);
                }

                if (customTrimmerType?.CustomTypeRight?.Definition?.Items != null)
                {
                    if (checkRight)
                    {
                        bool isAllTypesValid = IsAllLayeredTypesValid(customTrimmerType.CustomTypeRight.Definition.Items, beamCache, materialType);

                        result = result & isAllTypesValid;
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// An item counts as invalid whenever the exact lookup misses, even if the family-name
        /// fallback then finds a symbol. That fallback symbol, possibly null, is stored with the
        /// false flag. An item that throws is skipped without changing the result. An empty
        /// collection gives true, and a null collection gives false through the outer catch.
        /// </summary>
        public bool IsAllLayeredTypesValid(ICollection<CustomJoinItemWithType> layeredTypes, BeamTypesCahce beamCache, StructuralMaterialType materialType)
        {
            bool result = true;

            try
            {
                foreach (CustomJoinItemWithType customJoinItem in layeredTypes)
                {
                    try
                    {

                        FamilySymbol familySymbol = beamCache.FindType(customJoinItem.TypeDefinition, materialType, _typesFilter);

                        if (familySymbol == null)
                        {
                            result = false;

                            familySymbol = beamCache.FindTypeByFamilyName(customJoinItem.TypeDefinition, materialType, _typesFilter);
                            CheckTypeUtils.SetType(customJoinItem.TypeDefinition, familySymbol, false);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Behaves like the previous overload, except that null items or items without a
        /// TypeDefinition are counted invalid and skipped before any lookup.
        /// </summary>
        public bool IsAllLayeredTypesValid(ICollection<ItemInJoinVm> layeredTypes, BeamTypesCahce beamCache, StructuralMaterialType materialType)
        {
            bool result = true;

            try
            {
                foreach (ItemInJoinVm customJoinItem in layeredTypes)
                {
                    try
                    {
                        if (customJoinItem == null || customJoinItem.TypeDefinition == null)
                        {
                            result = false;
                            continue;
                        }

                        FamilySymbol familySymbol = beamCache.FindType(customJoinItem.TypeDefinition, materialType, _typesFilter);

                        if (familySymbol == null)
                        {
                            result = false;

                            familySymbol = beamCache.FindTypeByFamilyName(customJoinItem.TypeDefinition, materialType, _typesFilter);
                            CheckTypeUtils.SetType(customJoinItem.TypeDefinition, familySymbol, false);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Passes each SerializedType item itself to the cache rather than a nested definition, so
        /// the item's own stored type is what SetType updates.
        /// </summary>
        public bool IsAllLayeredTypesValid<T>(List<T> layeredTypes, BeamTypesCahce beamCache, StructuralMaterialType materialType)
            where T : SerializedType
        {
            bool result = true;

            try
            {
                foreach (T customJoinItem in layeredTypes)
                {
                    try
                    {

                        FamilySymbol familySymbol = beamCache.FindType(customJoinItem, materialType, _typesFilter);

                        if (familySymbol == null)
                        {
                            result = false;

                            familySymbol = beamCache.FindTypeByFamilyName(customJoinItem, materialType, _typesFilter);
                            CheckTypeUtils.SetType(customJoinItem, familySymbol, false);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Updates the ref arguments in place from the cache lookup. isAllTypesValid is only ever
        /// set to false, never back to true, so a caller can accumulate it over many calls.
        /// </summary>
        public void CheckType(BeamTypesCahce beamCache, StructuralMaterialType materialType, ref string TypeUID,
            ref string TypeFamilyName, ref string TypeName, ref bool isAllTypesValid)
        {
            try
            {
                FamilySymbol foundType;

                // In this branch a hit refreshes the family and type names but leaves TypeUID
                // unchanged. A miss leaves everything untouched and does not clear
                // isAllTypesValid.
                if (GLOBAL_SETTINGS.TEMPORARY_FIND_TYPES_BY_ID)
                {
                    foundType = beamCache.FindType(TypeUID, TypeFamilyName, TypeName, materialType, _typesFilter);

                    if (foundType != null)
                    {
                        TypeFamilyName = foundType.Family.Name;
                        TypeName = foundType.Name;
                    }
                }
                else
                {
                    foundType = beamCache.FindType(TypeUID, TypeFamilyName, TypeName, materialType, _typesFilter);

                    if (foundType != null)
                    {
                        TypeUID = foundType.UniqueId;
                    }
                    else
                    {
                        // After an exact miss, TypeUID is replaced only if a family-name match
                        // exists. The set counts as invalid either way.
                        foundType = beamCache.FindTypeByFamilyName(TypeFamilyName, materialType, _typesFilter);

                        if (foundType != null)
                        {
                            TypeUID = foundType.UniqueId;
                        }

                        isAllTypesValid = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves the main configuration and then each additional tab. These three-argument calls
        /// bind to the private overload, because C# prefers a candidate that needs no default
        /// arguments. That overload always uses the filter.
        /// </summary>
        public void FindAndSetType(
            VerticalHolesInfo detailsConfiguration,
            BeamTypesCahce beamCacheFaceBased,
            StructuralMaterialType materialType)
        {
            try
            {
                if (detailsConfiguration != null)
                {
                    FindAndSetType(beamCacheFaceBased, materialType, detailsConfiguration);

                    if (detailsConfiguration.AdditionalTabs != null)
                    {
                        foreach (VerticalHolesInfo additionalConfig in detailsConfiguration.AdditionalTabs)
                        {
                            FindAndSetType(beamCacheFaceBased, materialType, additionalConfig);
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the additional tabs are resolved, never the container itself. A null tab throws
        /// while reading TypeInfo, so the outer catch skips every remaining tab.
        /// </summary>
        public void FindAndSetType(
            AdditionalDetails additionalDetails,
            BeamTypesCahce beamCacheFaceBased,
            StructuralMaterialType materialType)
        {
            try
            {
                if (additionalDetails?.AdditionalTabs != null)
                {
                    foreach (DetailOnVerticalConfig additionalConfig in additionalDetails.AdditionalTabs)
                    {

                        FindAndSetType(beamCacheFaceBased, materialType, additionalConfig.TypeInfo);
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Each of the seven ridge blocks goes to the overload matching its type. Null ridges or
        /// blocks arrive as null. Each receiving overload catches its own exceptions, so one
        /// missing block does not stop the others.
        /// </summary>
        public void FindAndSetType(
            FrameRidgeSettings ridgeSettings,
            BeamTypesCahce beamCache,
            StructuralMaterialType materialType)
        {
            try
            {
                FindAndSetType(ridgeSettings?.SteppedTopPlateRidge?.Block, beamCache, materialType);
                FindAndSetType(ridgeSettings?.SimpleTopPlateRidge?.Block, beamCache, materialType);
                FindAndSetType(ridgeSettings?.CrippleTopPlateRidge?.Block, beamCache, materialType);

                FindAndSetType(ridgeSettings?.SteppedBottomPlateRidge?.Block, beamCache, materialType);
                FindAndSetType(ridgeSettings?.SimpleBottomPlateRidge?.Block, beamCache, materialType);
                FindAndSetType(ridgeSettings?.CrippledBottomPlateRidge?.Block, beamCache, materialType);

                FindAndSetType(ridgeSettings?.MiddleStudRidge?.Block, beamCache, materialType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validates the connection's definition items for their SetType side effects and ignores
        /// the returned validity. A null connection or definition is swallowed by the inner catch.
        /// </summary>
        public void FindAndSetType(CustomConnectionBase customConnection, 
            BeamTypesCahce beamCache, StructuralMaterialType materialType)
        {
            try
            {
                try
                {
                    IsAllLayeredTypesValid(customConnection.Definition.Items, beamCache, materialType);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the same three-stage resolution as the public overload, with the filter always
        /// applied to the exact lookups. It serves the vertical-hole and additional-detail
        /// configurations.
        /// </summary>
        private FamilySymbol FindAndSetType(BeamTypesCahce beamCache,
         StructuralMaterialType materialType, CommonTypeInfoBase commonTypeInfo)
        {
            FamilySymbol result = null;

            try
            {
                if (beamCache != null)
                {
                    result = this.FindAndSetType(commonTypeInfo, beamCache, materialType, true);

                    if (result == null && beamCache.TypeUniqueIdToSymbolDataMapp != null)
                    {
                        foreach (StructuralMaterialType type in beamCache.TypeUniqueIdToSymbolDataMapp.Keys)
                        {
                            result = this.FindAndSetType(commonTypeInfo, beamCache, type, true);

                            if (result != null)
                            {
                                break;
                            }
                        }
                    }

                    if (result == null)
                    {
                        result = beamCache.FindTypeByFamilyName(commonTypeInfo, materialType, _typesFilter);
                        CheckTypeUtils.SetType(commonTypeInfo, result, false);
                    }
                }
            }
            catch
            {
            }

            return result;
        }
    }
}
