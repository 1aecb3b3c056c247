using System;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D.Classes.StartUp
{
    public static class FramingSharedParameterStartupCreator
    {
        /// <summary>
        /// Binds the parameters of each shared-parameter file of the folder named after a
        /// category, such as OST_StructuralFraming.txt, to the elements of that category, in the
        /// caller's transaction. Parameters the document has bound already are left as they are;
        /// the user's own shared-parameter file is set back afterwards.
        /// </summary>
        public static void CreateSharedParametersFromOstFiles(Document doc, string folder)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }

            Application application = doc.Application;
            string userFile = application.SharedParametersFilename;
            try
            {
                foreach (string file in Directory.GetFiles(folder, "OST_*.txt"))
                {
                    if (!Enum.TryParse(Path.GetFileNameWithoutExtension(file), out BuiltInCategory category))
                    {
                        continue;
                    }

                    var categories = new CategorySet();
                    categories.Insert(doc.Settings.Categories.get_Item(category));
                    application.SharedParametersFilename = file;
                    foreach (DefinitionGroup group in application.OpenSharedParameterFile().Groups)
                    {
                        foreach (Definition definition in group.Definitions)
                        {
                            if (!doc.ParameterBindings.Contains(definition))
                            {
                                doc.ParameterBindings.Insert(definition, new InstanceBinding(categories), BuiltInParameterGroup.INVALID);
                            }
                        }
                    }
                }
            }
            finally
            {
                application.SharedParametersFilename = userFile;
            }
        }
    }
}
