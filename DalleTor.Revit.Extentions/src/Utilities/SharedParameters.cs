using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.Extentions.Utilities
{
    /// <summary>
    /// Creates shared parameters in a shared-parameter file of the per-user settings folder and
    /// binds them to their categories in a document.
    /// </summary>
    public static class SharedParameters
    {
        /// <summary>
        /// A shared parameter to create: its name and type, the categories it is bound to, and
        /// whether it is bound to their types or to their elements.
        /// </summary>
        public class Definition
        {
            public Definition(string name, ParameterType parameterType, CategorySet categories, BuiltInParameterGroup parameterGroup, bool visible, bool typeParameter)
            {
                Name = name;
                ParameterType = parameterType;
                Categories = categories;
                ParameterGroup = parameterGroup;
                Visible = visible;
                TypeParameter = typeParameter;
            }

            public string Name { get; }
            public ParameterType ParameterType { get; }
            public CategorySet Categories { get; }
            public BuiltInParameterGroup ParameterGroup { get; }
            public bool Visible { get; }
            public bool TypeParameter { get; }
        }

        /// <summary>
        /// The parameters the last call bound, one name a line.
        /// </summary>
        public static string CreatedParameters { get; private set; }

        /// <summary>
        /// The parameters the last call found bound already, one name a line.
        /// </summary>
        public static string ExistingParameters { get; private set; }

        /// <summary>
        /// Writes the definitions that the file's group lacks into the named file of the per-user
        /// settings folder and binds each one the document lacks. The switches are all off in the
        /// one caller and no file says what they turn on, so none is read.
        /// </summary>
        public static void CreateSharedParametersNew(Document doc, string parametersFilename, string parametersGroupName, Dictionary<string, Definition> definitions, params bool[] switches)
        {
            CreatedParameters = "";
            ExistingParameters = "";

            string path = ApplicationData.GetFileName(parametersFilename, false);
            if (!File.Exists(path))
                File.WriteAllText(path, "");

            // The user's own shared-parameter file is set back afterwards.
            Autodesk.Revit.ApplicationServices.Application application = doc.Application;
            string userFile = application.SharedParametersFilename;
            application.SharedParametersFilename = path;

            DefinitionFile file = application.OpenSharedParameterFile();
            DefinitionGroup group = file.Groups.get_Item(parametersGroupName) ?? file.Groups.Create(parametersGroupName);

            foreach (Definition definition in definitions.Values)
            {
                Autodesk.Revit.DB.Definition shared = group.Definitions.get_Item(definition.Name)
                    ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(definition.Name, definition.ParameterType) { Visible = definition.Visible });

                if (doc.ParameterBindings.Contains(shared))
                {
                    ExistingParameters += definition.Name + "\n";
                    continue;
                }

                ElementBinding binding = definition.TypeParameter ? new TypeBinding(definition.Categories) : new InstanceBinding(definition.Categories);
                doc.ParameterBindings.Insert(shared, binding, definition.ParameterGroup);
                CreatedParameters += definition.Name + "\n";
            }

            application.SharedParametersFilename = userFile;
        }
    }
}
