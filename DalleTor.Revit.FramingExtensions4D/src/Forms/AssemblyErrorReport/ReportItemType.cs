/*
 * Kinds of entry in the assembly error report, from failed naming and missing project types to
 * AssemblyCreated. Values are implicit, numbered 0 to 19 in declaration order, so adding members
 * only at the end keeps the existing numbers.
 */
using DalleTor.Wpf.Extensions.Attributes;

namespace DalleTor.Revit.FramingExtensions4D.Forms.AssemblyErrorReport
{
    public enum ReportItemType
    {        
        NoAssemblyRotationTransformSet,
        AssemblyTypeNameWasNotUnque,
        AssemblyNameAlreadyExisted,
        AssemblyViewCreationNotAllowed,
        SettingAssemblyViewNameFailed,
        ViewTemplateIsInvalidForView,
        TitleBlockNotFoundInCurentProject,
        SheetNumberWasNotUnique,
        CannotFindViewConfigurationInAssemblyConfig,
        ViewTemplateNotFoundInCurrentProject,
        SheetTemplatesContainsSameView,
        CalculateAssemblyWeightFailed,
        MainElementHasNoMaterial,
        MainElementMaterialDoesNotMatchAnyFaceMaterial,
        DimensonTypeNotFoundnCurrentProject,
        TextNoteTypeNotFoundInCurrentProject,
        TagElementsFailed,
        AssemblyCreated,
        MainElementCantFromAssemblyName,
        FramingTypeNotFoundInCurrentProject,
    }
}
