/*
 * Internal contract for switching an assembly instance to another assembly type. Only code in this
 * assembly can see it. It has a step before the switch on one instance and a step after the switch
 * on a list of instances.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Assembly.Manager
{
    using System.Collections.Generic;

    using Autodesk.Revit.DB;

    internal interface IAssemlyChangeType
    {
        AssemblyInstance ChangeType(AssemblyInstance assemblie, ElementId mainAssemblieType);

        void PostChangeType(List<AssemblyInstance> asseembliesWithSameTypeAsMain);

        void PreChangeType(AssemblyInstance assemblie);
    }
}
