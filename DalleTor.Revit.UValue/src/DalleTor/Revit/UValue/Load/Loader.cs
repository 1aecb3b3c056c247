/*
 * Imports a region-specific material table into the open Revit document. It picks a library folder
 * from a saved configuration or from the installed library, reads the material file with CsvReader
 * and makes sure the material shared parameters exist. It then matches each row to an existing
 * material by BID_MaterialId or by name, or creates a new material. Matched and created materials
 * are renamed and get λ-Value, Csph, BID_MaterialId, density and text properties from the row. All
 * row edits run inside one transaction group, and a user cancel rolls the whole group back.
 */
using DalleTor.Revit.Extentions.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DalleTor.ProgressBar;
using Ac.Mui;
using DalleTor.ElementExtentions;
using Autodesk.Revit.DB;
using DalleTor.ElementUtils;
using DalleTor.Revit.UnitUtilities;
using DalleTor.Utilities.Extensions;

namespace DalleTor.Revit.UValue.Load
{
    class Loader
    {
        /// <summary>
        /// Returns true only when every row has been processed without a cancel and the group has
        /// been committed. It returns false when the user declines the default file, when no file
        /// is found, when the file yields no rows, when shared parameter creation fails, when a
        /// required parameter is missing, after a cancel, or when the outer try catches an
        /// exception.
        /// </summary>
        public static bool LoadMaterials(DocumentContainer docH)
        {
            Progress.SetStatus(Localization.GetString("messageBoxCaptionLoadingMaterials"));
            // These column names are passed to CsvReader along with the file path. Later code
            // reads each row by key, so Id, Class and Name must be present for the lookup and
            // naming steps to work.
            List<string> requiredColumns = new List<string>();
            requiredColumns.Add("Id");
            requiredColumns.Add("Class");
            requiredColumns.Add("Name");

            string lib = System.IO.Path.Combine(CurrentComponent.ProgramDataFolder, "Materials");

            // The subfolder is "Metric" unless a document is given and its display unit system is
            // imperial.
            string units = "Metric";
            if (docH != null)
            {
                if (docH.DisplayUnitSystem == DisplayUnit.IMPERIAL)
                {
                    units = "Imperial";
                }
            }
            
            string librariesDirPath = System.IO.Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), units);

            string customLibrariesDirPath = string.Empty;

            // The saved load configuration is read from MaterialsDataLoadConfiguration.xml. Any
            // exception during deserialization is treated the same as having no configuration, so
            // the installed library folder is used instead.
            Forms.DataLoadConfigurationFields configuration = new Forms.DataLoadConfigurationFields();
            try
            {
                configuration = (Forms.DataLoadConfigurationFields)DalleTor.Utilities.AppDomainUtils.ApplicationData.DeserializeXml(configuration.GetType(), "MaterialsDataLoadConfiguration.xml");
            }
            catch
            {
                configuration = null;
            }

            // Whatever happens, customLibrariesDirPath ends up as either the configured folder or
            // the installed library folder plus the units subfolder. The configured folder is used
            // only when it is non-empty and exists on disk.
            if (configuration == null)
            {
                customLibrariesDirPath = System.IO.Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), units);
            }
            else
            {
                try
                {
                    if (!string.IsNullOrEmpty(configuration.Path) && System.IO.Directory.Exists(configuration.Path))
                    {
                        customLibrariesDirPath = configuration.Path;
                    }
                    else
                    {
                        customLibrariesDirPath = System.IO.Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), units);
                    }
                }
                catch
                {
                    customLibrariesDirPath = System.IO.Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), units);
                }
            }

            // get file name
            string region = DalleTor.Utilities.RegionUtils.GetRegionName("");

            // The file name carries the region, so a region name XX gives Materials.XX.txt inside
            // the chosen folder.
            string materialFileName = "Materials." + region + ".txt";

            string materialFilePath = System.IO.Path.Combine(customLibrariesDirPath, materialFileName);

            // When the regional file is missing, the user is offered the default file instead. The
            // progress window is hidden first so the message box can be seen.
            if (!System.IO.File.Exists(materialFilePath))
            {
                if (Progress.IsShown)
                {
                    Progress.Hide();
                }
                DialogResult result = MessageBox.Show(string.Format(Localization.GetString("messageInitialFileWasNotFoundDefaultFileWillBeUsed"), materialFilePath), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                // Cancel ends the import. OK switches to Materials.ISO.txt in the installed
                // library folder, even when a custom folder was configured. If that file is also
                // missing, the import stops with a second message.
                if (result != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    customLibrariesDirPath = System.IO.Path.Combine(LibraryUtilities.GetInstalledLibraryLocation(CurrentComponent.InstalledComponent?.LibraryLocation), units);
                    materialFileName = "Materials.ISO.txt";
                    materialFilePath = System.IO.Path.Combine(customLibrariesDirPath, materialFileName);
                    if (!System.IO.File.Exists(materialFilePath))
                    {
                        MessageBox.Show(string.Format(Localization.GetString("messageDefaultFileNotFound"), materialFilePath), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }

            }

            // The progress window may have been hidden by the missing-file branch, so it is shown
            // again before the file is read.
            if (!Progress.IsShown)
            {
                Progress.Show();
            }

            // A null result and an empty list are handled the same way: the user gets an error
            // naming the file, and nothing is written to the document.
            List<Dictionary<string, object>> rows = DalleTor.Revit.UValue.Utils.CsvReader.ReadFromFile(materialFilePath, requiredColumns);
            if (rows == null || rows.Count == 0)
            {
                if (Progress.IsShown)
                {
                    Progress.Hide();
                }
                MessageBox.Show(Localization.GetString("messageErrorLoadingMaterialsConfigurationFile") + materialFilePath + "'.", CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                #region create shared parameters

                // The shared parameters are created in their own transaction before the
                // transaction group starts. A failure there ends the import before any material is
                // touched.
                if (!SharedParametersCreator.CreateSharedParameters(docH.Doc))
                    return false;

                #endregion

                #region load data

                Progress.SetStatus(Localization.GetString("messageBoxCaptionLoadingData"));

                // Each row below opens its own transaction in the group.
                docH.StartTransactionGroup(CurrentComponent.Component.DisplayName);

                // Any exception that escapes the per-row handling lands in the catch at the end of
                // this block, which rolls back both the open transaction and the whole group.
                try
                {
                    // Name lookup table for existing materials. It is used as a second way to
                    // match a row when its Id is not found, and newly created materials are added
                    // to it later.
                    Dictionary<string, Material> materialsByName = new Dictionary<string, Material>();

                    // Collects every Material element in the document's Materials category. The
                    // elements are cast to Material, and any element that is not a Material is
                    // skipped.
                    IEnumerable<Element> materialsCollector = new FilteredElementCollector(docH.Doc).OfCategory(BuiltInCategory.OST_Materials).OfClass(typeof(Material));

                    List<Element> materialsElementsList = materialsCollector.ToList();

                    List<Material> materialsList = new List<Material>();

                    foreach (Element elem in materialsElementsList)
                    {
                        Material material = elem as Material;
                        if (material != null)
                        {
                            materialsList.Add(material);
                            // When several materials share a name, the first one collected is the
                            // one used for name matching.
                            if (!materialsByName.ContainsKey(elem.Name))
                            {
                                materialsByName.Add(elem.Name, material);
                            }
                        }
                    }

                    // Both of these parameters must exist on materials before any row is applied.
                    // They are created by CreateSharedParameters just above.
                    List<string> requiredMaterialParameters = new List<string>();
                    requiredMaterialParameters.Add("λ-Value");
                    requiredMaterialParameters.Add("BID_MaterialId");

                    // Only one material is checked. The break after the inner loop ends the scan
                    // once a material has been examined without an exception, and an exception
                    // moves on to the next material. With no materials in the document, the check
                    // is skipped.
                    foreach (Material material in materialsList)
                    {

                        try
                        {
                            foreach (string paramName in requiredMaterialParameters)
                            {
                                if (ParameterUtilsAc.GetParameter(material, paramName) == null)
                                {
                                    if (Progress.IsShown)
                                    {
                                        Progress.Hide();
                                    }
                                    MessageBox.Show(string.Format(Localization.GetString("messageParameterNotFound"), paramName), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }

                            break;
                        }
                        catch (Exception ex)
                        {
                        }
                    }


                    // Id lookup table built from each material's BID_MaterialId. Materials with no
                    // such parameter, or with an empty or blank value, are left out.
                    Dictionary<string, Material> materialsById = new Dictionary<string, Material>();
                    foreach (Material material in materialsList)
                    {
                        try
                        {
                            Parameter parameterMaterialId = ParameterUtilsAc.GetParameter(material, "BID_MaterialId");
                            if (parameterMaterialId != null)
                            {
                                string materialKey = parameterMaterialId.AsString();
                                if (materialKey != null && materialKey.Trim() != "")
                                {
                                    // Keys are trimmed and lower-cased, so " AB12 " and "ab12" are
                                    // the same key. Row Ids get the same treatment, which makes
                                    // matching case-insensitive.
                                    materialKey = materialKey.Trim().ToLower();
                                    // When two materials share an Id, the first one keeps the key.
                                    // The user is told about the duplicate, with both material
                                    // names, and the import goes on.
                                    if (!materialsById.ContainsKey(materialKey))
                                    {
                                        materialsById[materialKey] = material;
                                    }
                                    else
                                    {
                                        bool progressShown = false;
                                        if (Progress.IsShown)
                                        {
                                            progressShown = true;
                                            Progress.Hide();
                                        }
                                        MessageBox.Show(string.Format(Localization.GetString("messageDublicateID"), materialKey, material.Name, materialsById[materialKey].Name), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        if (progressShown)
                                        {
                                            Progress.Show();
                                        }
                                    }
                                }
                            }
                        }
                        catch (NullReferenceException ex)
                        {

                        }
                        catch (Exception ex)
                        {

                        }
                    }

                    // The progress bar gets one step per row, and each loop pass advances it once.
                    Progress.ProgressInit(rows.Count);

                    // These four counters are reported in the summary message.
                    // materialPropertyNotSetted counts both failed renames and failed parameter
                    // writes.
                    int materialsCreated = 0;
                    int materialsUpdated = 0;
                    int materialsCreationError = 0;
                    int materialPropertyNotSetted = 0;
                    // Each of these flags stops its warning from being shown again once the user
                    // has pressed OK. Pressing Cancel on a parameter warning sets userCancel
                    // instead.
                    bool materialPropertyNotSettedWarningShow = true;
                    bool propertyNotSettedWarningShow = true;
                    bool materialNotCreatedWarningShow = true;
                    bool userCancel = false;

                    // Maps optional row columns to built-in Revit parameters. "Unit weight" is
                    // handled separately and is written to the structural asset's density rather
                    // than to the material itself.
                    Dictionary<string, BuiltInParameter> propertiesBuiltInParameters = new Dictionary<string, BuiltInParameter>();
                    propertiesBuiltInParameters["Unit weight"] = BuiltInParameter.PHY_MATERIAL_PARAM_UNIT_WEIGHT;
                    propertiesBuiltInParameters["Description"] = BuiltInParameter.ALL_MODEL_DESCRIPTION;
                    propertiesBuiltInParameters["Comments"] = BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS;
                    propertiesBuiltInParameters["Mark"] = BuiltInParameter.ALL_MODEL_MARK;
                    propertiesBuiltInParameters["Manufacturer"] = BuiltInParameter.ALL_MODEL_MANUFACTURER;
                    propertiesBuiltInParameters["Model"] = BuiltInParameter.ALL_MODEL_MODEL;
                    propertiesBuiltInParameters["URL"] = BuiltInParameter.ALL_MODEL_URL;

                    Dictionary<ElementId, Dictionary<string, object>> propertiesToSetByMaterials = new Dictionary<ElementId, Dictionary<string, object>>();

                    // Each row is either matched or created, then renamed, then gets its parameter
                    // values. Counting works per row: a row matched by Id or by name adds one to
                    // materialsUpdated, and a newly created material adds one to materialsCreated.
                    foreach (Dictionary<string, object> row in rows)
                    {
                        docH.StartTransaction(CurrentComponent.Component.DisplayName);

                        Progress.ProgressNext();

                        try
                        {
                            // The cast requires the Id value to be a string. A null Id makes the
                            // Trim call below throw a NullReferenceException, which rolls back
                            // this row's transaction and shows a message; the loop then continues
                            // with the next row.
                            string materialKey = (string)row["Id"];
                            // The target name joins the two columns, so Class "Insulation" and
                            // Name "Mineral wool" give "Insulation - Mineral wool".
                            string materialNewName = Convert.ToString(row["Class"]) + " - " + Convert.ToString(row["Name"]);
                            Material material = null;


                            materialKey = materialKey.Trim().ToLower();
                            // The Id match takes priority over the name match. A material found
                            // either way is renamed to the row's name further down.
                            if (materialsById.ContainsKey(materialKey))
                            {
                                material = materialsById[materialKey];
                                materialsUpdated++;
                            }
                            else if (materialsByName.ContainsKey(materialNewName))
                            {
                                material = materialsByName[materialNewName];
                                materialsUpdated++;
                            }
                            else
                            {
                                // Creation runs in a sub-transaction, so a failure while creating
                                // the material or its asset can be undone without losing the row's
                                // transaction.
                                docH.StartSubTransaction();
                                try
                                {
                                    // The new material gets its own generic structural asset, with
                                    // the property set named after the material. The asset is then
                                    // attached as the material's structural aspect. Later, the
                                    // "Unit weight" step writes density through this asset.
                                    ElementId materialId = Material.Create(docH.Doc, materialNewName);
                                    material = docH.Doc.GetElement(materialId) as Material;

                                    // create new structural asset and set unikal name
                                    StructuralAsset asset = new StructuralAsset(materialNewName, StructuralAssetClass.Generic);
                                    PropertySetElement propertySet = PropertySetElement.Create(docH.Doc, asset);
                                    ParameterUtilsAc.GetParameter(propertySet, BuiltInParameter.PROPERTY_SET_NAME).Set(materialNewName);
                                    ParameterUtilsAc.GetParameter(propertySet, BuiltInParameter.PHY_MATERIAL_PARAM_CLASS).Set(6);

                                    // set to material
                                    material.SetMaterialAspectByPropertySet(MaterialAspect.Structural, propertySet.Id);


                                    propertiesToSetByMaterials.Add(material.Id, row);
                                    
                                    materialsCreated++;

                                    // The sub-transaction is committed before the name lookup
                                    // table and the document are updated. Any exception from
                                    // regeneration is ignored.
                                    docH.CommitSubTransaction(false, false);

                                    // Adding the new material to the name table means a later row
                                    // with the same Class and Name updates this material instead
                                    // of creating a second one.
                                    if (!materialsByName.ContainsKey(materialNewName))
                                    {
                                        try
                                        {
                                            materialsByName.Add(materialNewName, material);
                                        }
                                        catch
                                        {

                                        }
                                    }

                                    try
                                    {
                                        docH.RegenerateDocument();
                                    }
                                    catch
                                    {

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // When creation fails, material is set to null so the rename
                                    // and parameter steps are skipped for this row. The
                                    // sub-transaction is rolled back, and only the first failure
                                    // is shown to the user.
                                    material = null;

                                    docH.CommitSubTransaction(true, false);

                                    materialsCreationError++;

                                    if (materialNotCreatedWarningShow)
                                    {
                                        bool progressShown = false;
                                        if (Progress.IsShown)
                                        {
                                            progressShown = true;
                                            Progress.Hide();
                                        }
                                        MessageBox.Show(string.Format(Localization.GetString("messageCreateMaterialFailed"), materialNewName, ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        materialNotCreatedWarningShow = false;
                                        if (progressShown)
                                        {
                                            Progress.Show();
                                        }
                                    }
                                }
                            }

                            if (material != null)
                            {
                                try
                                {
                                    // A failed rename is counted and reported each time it
                                    // happens. The parameter values are still written afterwards.
                                    material.Name = materialNewName;
                                }
                                catch (Exception ex)
                                {
                                    bool progressShown = false;
                                    if (Progress.IsShown)
                                    {
                                        progressShown = true;
                                        Progress.Hide();
                                    }
                                    MessageBox.Show(string.Format(Localization.GetString("messageChangeMaterialNameFailed"), material.Name, materialNewName, ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    if (progressShown)
                                    {
                                        Progress.Show();
                                    }
                                    materialPropertyNotSetted++;
                                }

                                // Keys are row column names and values are material parameter
                                // names; only the "Id" column is written to a parameter with a
                                // different name (BID_MaterialId).
                                Dictionary<string, string> materialsParametersToSet = new Dictionary<string, string>();
                                materialsParametersToSet["λ-Value"] = "λ-Value";
                                materialsParametersToSet["Csph"] = "Csph";
                                materialsParametersToSet["Id"] = "BID_MaterialId";

                                foreach (KeyValuePair<string, string> parameterName in materialsParametersToSet)
                                {
                                    try
                                    {
                                        object newValue = null;

                                        // If the row has no such key, the dictionary indexer
                                        // throws. That failure is counted and warned about like
                                        // any other failed write.
                                        newValue = row[parameterName.Key];

                                        if (newValue != null)
                                        {
                                            // λ-Value and Csph are cast to double and Id to
                                            // string. A row value of a different type throws an
                                            // InvalidCastException, which is handled by the catch
                                            // below.
                                            if (parameterName.Key == "λ-Value" || parameterName.Key == "Csph")
                                            {
                                                ParameterUtilsAc.GetParameter(material, parameterName.Value).Set((double)newValue);
                                            }
                                            else
                                            {
                                                ParameterUtilsAc.GetParameter(material, parameterName.Value).Set((string)newValue);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        materialPropertyNotSetted++;

                                        if (materialPropertyNotSettedWarningShow)
                                        {
                                            bool progressShown = false;
                                            if (Progress.IsShown)
                                            {
                                                progressShown = true;
                                                Progress.Hide();
                                            }
                                            // OK hides this kind of warning for the rest of the
                                            // import. Cancel sets userCancel and leaves the loop,
                                            // and the rows loop then stops too.
                                            if (MessageBox.Show(string.Format(Localization.GetString("messageMaterialParameterSetFail"), material.Name, parameterName.Key, ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                            {
                                                materialPropertyNotSettedWarningShow = false;
                                                if (progressShown)
                                                {
                                                    Progress.Show();
                                                }
                                            }
                                            else
                                            {
                                                userCancel = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A cancel stops the row before its built-in properties; the
                                // import is then rolled back below.
                                if (userCancel)
                                {
                                    break;
                                }

                                // Row values that are null are skipped. Any other failure is
                                // counted, and the user is warned once with the option to cancel,
                                // as in the loop above.
                                foreach (KeyValuePair<string, BuiltInParameter> propertysName in propertiesBuiltInParameters)
                                {
                                    try
                                    {
                                        object newValue = null;

                                        newValue = row[propertysName.Key];

                                        if (newValue != null)
                                        {
                                            // set weight
                                            if (propertysName.Key == "Unit weight")
                                            {
                                                // Density is written only when the material has a
                                                // structural asset that is a PropertySetElement with
                                                // a structural asset. Otherwise the value is
                                                // silently skipped and not counted as a failure.
                                                var assetId = material.StructuralAssetId;
                                                if (assetId != null)
                                                {
                                                    var asset = CollectorUtils.GetElement(docH.Doc, assetId);
                                                    if (asset != null)
                                                    {
                                                        PropertySetElement propertyAsset = asset as PropertySetElement;
                                                        if (propertyAsset != null && propertyAsset.GetStructuralAsset() != null)
                                                        {
                                                            if (newValue != null)
                                                            {
                                                                // The row gives the weight in kilograms per cubic
                                                                // metre. The extension converts it to Revit's
                                                                // internal units before it is written to the
                                                                // structural density parameter.
                                                                double newValueTransfer = Convert.ToDouble(newValue).DUT_KILOGRAMS_PER_CUBIC_METER_ToApi();
                                                                ParameterUtilsAc.GetParameter(propertyAsset, BuiltInParameter.PHY_MATERIAL_PARAM_STRUCTURAL_DENSITY).Set(newValueTransfer);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The other mapped properties are written as
                                                // strings, so the row value must be a string for the
                                                // cast to succeed.
                                                ParameterUtilsAc.GetParameter(material, propertysName.Value).Set((string)newValue);
                                            }
                                            
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        materialPropertyNotSetted++;

                                        if (propertyNotSettedWarningShow)
                                        {
                                            bool progressShown = false;
                                            if (Progress.IsShown)
                                            {
                                                progressShown = true;
                                                Progress.Hide();
                                            }
                                            if (MessageBox.Show(string.Format(Localization.GetString("messageMaterialParameterSetFail"), material.Name, propertysName.Key, ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                            {
                                                propertyNotSettedWarningShow = false;
                                                if (progressShown)
                                                {
                                                    Progress.Show();
                                                }
                                            }
                                            else
                                            {
                                                userCancel = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (NullReferenceException ex)
                        {
                            // The row's transaction is rolled back, the progress window is hidden
                            // and the error is shown. The loop then continues with the next row
                            // without showing the progress window again.
                            docH.CommitTransaction(true, false);

                            if (Progress.IsShown)
                            {
                                Progress.Hide();
                            }
                            MessageBox.Show(ex.Message + "\n" + ex.InnerException?.ToString(), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            docH.CommitTransaction(true, false);

                            if (Progress.IsShown)
                            {
                                Progress.Hide();
                            }
                            MessageBox.Show(ex.Message + "\n" + ex.InnerException?.ToString(), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // A cancel from inside the row breaks out here before the per-row commit,
                        // so the open row transaction is rolled back with the group below.
                        if (userCancel)
                        {
                            break;
                        }

                        // A row that went through commits its transaction; a failed row has
                        // rolled it back above.
                        docH.CommitTransaction(false, false);
                    }

                    if (Progress.IsShown)
                    {
                        Progress.Hide();
                    }

                    // Without a cancel, the summary shows created, updated, creation-failed and
                    // not-set counts, and then the group is committed. After a cancel, the open
                    // transaction and the whole group are rolled back, so no row's changes are
                    // kept.
                    if (!userCancel)
                    {
                        MessageBox.Show(string.Format(Localization.GetString("messageMaterialsLoadInformation"), materialsCreated, materialsUpdated, materialsCreationError, materialPropertyNotSetted), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        docH.CommitTransaction(false, false);
                        docH.CommitTransactionGroup(false);
                        return true;
                    }
                    else
                    {
                        docH.CommitTransaction(true, false);
                        docH.CommitTransactionGroup(true);
                        return false;
                    }
                    
                }
                catch (Exception ex)
                {
                    // The group is rolled back here too, so an unexpected error leaves none of the
                    // imported rows in the document.
                    docH.CommitTransaction(true, false);
                    docH.CommitTransactionGroup(true);
                    if (Progress.IsShown)
                    {
                        Progress.Hide();
                    }
                    MessageBox.Show(string.Format(Localization.GetString("messageMaterialsLoadFail"), ex.Message), CurrentPackage.Package.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                #endregion
            }
        }
    }
}
