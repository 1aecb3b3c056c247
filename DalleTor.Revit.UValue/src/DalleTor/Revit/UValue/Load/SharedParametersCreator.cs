/*
 * Defines the shared parameters used by the material import: three on the Materials category
 * (λ-Value, Csph, BID_MaterialId) and seven on floors, roofs, structural foundations, ceilings,
 * walls, doors and windows. The definitions go to SharedParameters.CreateSharedParametersNew with
 * a fixed file name and group name. Its CreatedParameters and ExistingParameters strings are read
 * right after that call to build a report for the user. Everything runs in one transaction that is
 * committed on success and rolled back on an exception, and false is returned only in that case.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DalleTor.Revit.Extentions.Utilities;
using DalleTor.ProgressBar;
using Ac.Mui;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.UValue.Load
{
    public class SharedParametersCreator
    {
        /// <summary>
        /// Loader calls this before starting its transaction group, so this method opens and closes
        /// its own transaction on the document.
        /// </summary>
        public static bool CreateSharedParameters(Autodesk.Revit.DB.Document doc)
        {
            // A freshly constructed Revit Transaction has the Uninitialized status, so it is
            // started here. Commit and rollback later check the status before acting.
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(doc);
            if (transaction.GetStatus() == TransactionStatus.Uninitialized)
            {
                transaction.Start(CurrentComponent.Component.DisplayName);
            }

            try
            {
                Categories categories = doc.Settings.Categories;

                Dictionary<string, SharedParameters.Definition> parameterDefinitions = new Dictionary<string, SharedParameters.Definition>();

                // material category for parameters:

                CategorySet param_MAT_set = new CategorySet();
                // Material parameters are bound only to the Materials category. The element
                // parameters use the separate category set below.
                param_MAT_set.Insert(categories.get_Item(BuiltInCategory.OST_Materials));

                // The dictionary key matches the parameter name, and the same names are later read
                // and written on materials by Loader.
                parameterDefinitions["λ-Value"] = new SharedParameters.Definition("λ-Value", ParameterType.Number, param_MAT_set, BuiltInParameterGroup.PG_MATERIALS, true, false);
                parameterDefinitions["Csph"] = new SharedParameters.Definition("Csph", ParameterType.Number, param_MAT_set, BuiltInParameterGroup.PG_MATERIALS, true, false);
                parameterDefinitions["BID_MaterialId"] = new SharedParameters.Definition("BID_MaterialId", ParameterType.Text, param_MAT_set, BuiltInParameterGroup.PG_MATERIALS, true, false);


                // element categories for parameters:

                CategorySet param_uValueSet = new CategorySet();
                // These seven categories receive the element-level parameters defined next.
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Floors));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Roofs));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_StructuralFoundation));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Ceilings));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Walls));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Doors));
                param_uValueSet.Insert(categories.get_Item(BuiltInCategory.OST_Windows));

                // The U-value parameter name comes from GlobalParameters, while the other names in
                // this set are literal strings.
                parameterDefinitions[GlobalParameters.GlobalParameters.UValue_ParameterName] = new SharedParameters.Definition(GlobalParameters.GlobalParameters.UValue_ParameterName, ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["BID_UValueConfig"] = new SharedParameters.Definition("BID_UValueConfig", ParameterType.Text, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["ke"] = new SharedParameters.Definition("ke", ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["ki"] = new SharedParameters.Definition("ki", ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["Rse"] = new SharedParameters.Definition("Rse", ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["Rsi"] = new SharedParameters.Definition("Rsi", ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);
                parameterDefinitions["Uc-Value"] = new SharedParameters.Definition("Uc-Value", ParameterType.Number, param_uValueSet, BuiltInParameterGroup.PG_MATERIALS, true, true);

                string parametersFilename = "MaterialsSharedParameters.txt";
                string parametersGroupName = "MaterialsSharedParameters";

                SharedParameters.CreateSharedParametersNew(
                    doc,
                    parametersFilename,
                    parametersGroupName,
                    parameterDefinitions,
                    false,
                    false,
                    false,
                    false,
                    false,
                    false
                );

                // These two strings are read right after the call, so they describe the result of
                // this run.
                string createdStr = SharedParameters.CreatedParameters;
                string existingStr = SharedParameters.ExistingParameters;

                string sharedParamInformation = string.Empty;

                // An empty list is replaced by " - " so each section of the report still shows a
                // line.
                if (string.IsNullOrEmpty(existingStr))
                {
                    existingStr += " - \n";
                }
                sharedParamInformation += string.Format(Localization.GetString("messageSharedParametersExist"), existingStr);
                
                sharedParamInformation += "\n";

                if (string.IsNullOrEmpty(createdStr))
                {
                    createdStr += " - \n";
                }
                sharedParamInformation += string.Format(Localization.GetString("messageSharedParametersCreatedNew"), createdStr);
                
                if (!string.IsNullOrEmpty(sharedParamInformation))
                {
                    bool progressShown = false;
                    if (Progress.IsShown)
                    {
                        progressShown = true;
                        Progress.Hide();
                    }
                    MessageBox.Show(sharedParamInformation, CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (progressShown)
                    {
                        Progress.Show();
                    }
                }

                // The transaction is committed only if it actually started.
                if (transaction.GetStatus() == TransactionStatus.Started)
                {
                    transaction.Commit();
                }


                return true;
            }
            catch (Exception ex)
            {
                // Rollback is attempted only for the statuses listed here. After rolling back, the
                // user is told why creation failed and the import stops, because false is
                // returned.
                if (transaction.GetStatus() == TransactionStatus.Started
                    || transaction.GetStatus() == TransactionStatus.Proceed
                    || transaction.GetStatus() == TransactionStatus.Pending
                )
                {
                    transaction.RollBack();
                }

                if (Progress.IsShown)
                {
                    Progress.Hide();
                }
                MessageBox.Show(string.Format(Localization.GetString("messageSharedParameterCreationCatchFail"), ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
            finally
            {
                // The transaction is disposed on both the success and the failure path.
                transaction.Dispose();
            }
        }
    }
}
