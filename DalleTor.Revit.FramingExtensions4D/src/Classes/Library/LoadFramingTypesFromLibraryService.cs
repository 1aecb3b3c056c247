/*
 * Lets the user pick catalogue folders from the component library and loads the family files they
 * hold into the active Revit document. LoadFamiliesFromLibrary first commits the caller's
 * transaction and builds the dialog model with GetLoadFamiliesViewModel. It then shows a
 * MultiSelectWindow and persists the custom folders and overwrite flag. Finally it reuses the one
 * Transaction for each selected folder, starting and committing it once per folder.
 * GetLoadFamiliesViewModel lists library subfolders one or two levels deep, preselects the main
 * families folder and restores persisted custom folders. Because each loop pass calls Start on the
 * shared Transaction, it must not still be open when the loop begins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ac.Mui;
using DalleTor.CollectionExtensions;
using DalleTor.Common.UI;
using DalleTor.ElementExtentions;
using DalleTor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util;
using DalleTor.Revit.FramingExtensions4D.Classes.Library.View;
using DalleTor.Revit.FramingExtensions4D.Classes.StartUp;
using DalleTor.Revit.Extentions.Migrate2014;
using DalleTor.Revit.Extentions.Utilities;
using DalleTor.Revit.UnitUtilities;
using DalleTor.Wpf.Extensions.Base;
using DalleTor.CommonControls.UI.HtmlRichTextBoxWindow;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using AppDomainUtils = DalleTor.Utilities.AppDomainUtils;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Library
{
    public class LoadFramingTypesFromLibraryService
    {
        /// <summary>
        /// Owned by the caller. It is committed on entry to LoadFamiliesFromLibrary, then started
        /// and committed again for each folder that is loaded.
        /// </summary>
        private readonly Transaction _transaction;
        private readonly UIApplication _uiApp;

        public LoadFramingTypesFromLibraryService(UIApplication uiApp,
            Transaction transaction)
        {
            _uiApp = uiApp;
            _transaction = transaction;
        }

        /// <summary>
        /// Folder names expected under the library root. GetMainFamiliesFolderName chooses between
        /// the first two.
        /// </summary>
        public static string MainFamilies = "Main Families";
        public static string NewWoodSystemMainFamilies = "New Main Families 2020-2021";
        public static string GravityPointAndGridFamilies = "Optional-Gravity Center";

        /// <summary>
        /// Gives the name of the folder that is preselected in the dialog and used for the
        /// additional-types start path. The 2020-2021 folder is chosen only when the new library
        /// system and wood floor are both active; otherwise "Main Families" is used.
        /// </summary>
        public static string GetMainFamiliesFolderName()
        {
            if (GLOBAL_STATE.IsNew2020LibrarySystem() &&  GLOBAL_STATE.IsWoodFloor())
            {
                return NewWoodSystemMainFamilies;
            }
            else
            {
                return MainFamilies;
            }
        }


        /// <summary>
        /// Main function - Load Families
        /// </summary>
        /// <returns></returns>
        public Result LoadFamiliesFromLibrary()
        {
            // Need to commit bounding transaction else it runs into error
            TransactionUtilities.Commit(_transaction);
            Document doc = _uiApp.ActiveUIDocument.Document;
            // Formatted once with the configuration prefix and passed to every
            // LoadAllRFAFromLibrary call below.
            string categoriesNotFoundMessage =
                string.Format(Localization.GetString("msgNoFamiliesInLibrary"), GLOBAL_PARAMETERS.CONF_PREFIX);
            string pathToFamiyLibraryDatabase = GetPathToFamiyLibraryDatabase();


            // When the library root is missing, no dialog is shown and the method returns
            // Cancelled, even if custom folders were persisted.
            if (Directory.Exists(pathToFamiyLibraryDatabase))
            {
                // Rebuilds the global beam cache from the document before the dialog opens.
                GLOBAL_SETTINGS.GlobalBeamsCache = DefaultSettingsUtilities.InitMaterialClassTypes(_uiApp.ActiveUIDocument.Document, true);
                bool searchForSubSubDirectories = false;
                // For wood framing CLT or smart documentation, catalogues sit one level deeper,
                // and their parent folders become group headers.
                if (AppDomainUtils.ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
                {
                    searchForSubSubDirectories = true;
                }

                MultiSelcectModelWithImage<string> model =
                    GetLoadFamiliesViewModel(pathToFamiyLibraryDatabase, searchForSubSubDirectories);

                // Captured by the command lambda below. After the dialog closes, this flag decides
                // between opening Revit's load family window and loading the selected catalogues.
                bool loadAdditionalTypesClicked = false;

                MultiSelectWindow view = new MultiSelectWindow();

                model.OkCommand = new RelayCommand(x =>
                {
                    view.DialogResult = true;
                    view.Close();
                });

                model.LoadAdditionalTypesCommand = new RelayCommand(x =>
                {
                    // When no beam is present the command does nothing and the dialog stays open.
                    if (GLOBAL_SETTINGS.IsAnyBeamPresent(true))
                    {
                        view.DialogResult = true;
                        view.Close();
                        loadAdditionalTypesClicked = true;
                    }

                });

                // For the CLT subproduct, help is shown as rich text. The command overwrites
                // model.Image with the localized notes string and binds the same model to a
                // modeless window.
                if (AppDomainUtils.ConfigAppDomain.GetValue("ApplicationData_SubProductC56", "") == "CLT")
                {
                    model.NewFamiliesHelpCommand = new RelayCommand(x =>
                    {
                        RichTextBoxWindow window = new RichTextBoxWindow();
                        model.Image = Localization.GetString("CltLoadFamiliesNotes");
                        window.DataContext = model;
                        window.Show();
                    });
                }
                else
                {
                    model.NewFamiliesHelpCommand = new RelayCommand(x =>
                    {

                        ImageWindow window = new ImageWindow();
                        window.DataContext = model;
                        window.Show();
                    });
                }

                view.DataContext = model;
                view.Width = 400;
                view.Height = 550;
                view.Title = Localization.GetString(("globalCaptionSelectCatalogForLoading"));
                // The additional-types button is visible only in the steel tool.
                if (!GLOBAL_STATE.IsSteelTool())
                {
                    view.buttonLoadAdditionalTypes.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Binds the window's settings to LoadFamilyTypesWindowSettings.xml before the
                // window is shown.
                ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(view,
                    "LoadFamilyTypesWindowSettings.xml");

                // Only the OK and additional-types commands set DialogResult to true. Any other
                // way of closing returns Cancelled below.
                if (view.ShowDialog() == true)
                {
                    LoadFramingTypesFromLibraryModel persistModel = new(model
                            .CustomItems
                            .Items,
                        model.OverwriteParameters);

                    // Persisting happens before any loading, so custom folders and the overwrite
                    // flag are saved even when the user takes the additional-types path or a load
                    // fails.
                    persistModel.Persist();

                    if (loadAdditionalTypesClicked)
                    {
                        CustomLoadFamilyDefaultPath customLoadFamilyDefaultPath =
                            new CustomLoadFamilyDefaultPath(_uiApp.Application);

                        // Example: a library root R with the "Main Families" folder gives R\Main
                        // Families\Library as the first default path. The catalogue loops below
                        // are skipped in this branch.
                        customLoadFamilyDefaultPath.SetAsFirst(
                            Path.Combine(pathToFamiyLibraryDatabase, GetMainFamiliesFolderName(), "Library"));

                        new OpenLoadFamilyRevitWindow(_uiApp).Open();
                        return Result.Succeeded;
                    }

                    // Where is lazy, so the selection is read while the foreach runs.
                    var selectedItems = model.Items.ItemsEditable.Where(x => x.IsSelected);

                    foreach (var catalogue in selectedItems)
                    {
                        // Each catalogue gets its own transaction, so earlier catalogues stay
                        // committed and the loop goes on to the next when one throws; the failed
                        // one is rolled back and its error shown.
                        try
                        {
                            _transaction.Start();

                            // Built-in catalogues are loaded from their top folder only. Custom
                            // folders below are searched through all subfolders.
                            doc.LoadAllRFAFromLibrary(catalogue.Item, true, categoriesNotFoundMessage,
                                AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(),
                                true, SearchOption.TopDirectoryOnly, model.OverwriteParameters, true);

                            _transaction.Commit();

                            // Runs after the commit and outside the transaction. If it throws, the
                            // status is no longer Started, so nothing is rolled back and only the
                            // error is shown.
                            _uiApp.ActiveUIDocument.DuplicateSchedulesFromLibrary(catalogue.Item, SearchOption.TopDirectoryOnly);
                        }
                        catch (Exception ex)
                        {
                            if (_transaction.GetStatus() == TransactionStatus.Started)
                            {
                                _transaction.RollBack();
                            }

                            Ac.Gui.Forms.ExceptionHandler.Show(ex);
                        }
                    }

                    // User-chosen folders, restored from the persisted model or added through
                    // Browse.
                    var selectedItemsCustom = model.CustomItems.Items.Where(x => x.IsSelected);


                    foreach (var customFolder in selectedItemsCustom)
                    {

                        try
                        {
                            _transaction.Start();



                            doc.LoadAllRFAFromLibrary(customFolder.Item, true, categoriesNotFoundMessage,
                                AppDomainUtils.ConfigAppDomain.GetComponentDisplayName(),
                                true, SearchOption.AllDirectories, model.OverwriteParameters, true);

                            // Runs inside the same transaction as the family load. A failure here
                            // therefore rolls back the families loaded from this folder too.
                            FramingSharedParameterStartupCreator.CreateSharedParametersFromOstFiles(doc, customFolder.Item);

                            _transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            if (_transaction.GetStatus() == TransactionStatus.Started)
                            {
                                _transaction.RollBack();
                            }

                            Ac.Gui.Forms.ExceptionHandler.Show(ex);
                        }

                        // Sits outside the try, so it also runs after a load was rolled back, and
                        // an exception here is not caught by the loop.
                        _uiApp.ActiveUIDocument.DuplicateSchedulesFromLibrary(customFolder.Item, SearchOption.AllDirectories);

                    }


                    return Result.Succeeded;
                }
            }

            return Result.Cancelled;
        }

        /// <summary>
        /// Builds the dialog model. Example: a root holding "Main Families" and "Steel" gives two
        /// unselected rows, and the "Main Families" row is then preselected. In two-level mode,
        /// R\Group\Cat becomes a row named "Cat" with the full path as Item and "Group" as its
        /// group.
        /// </summary>
        public static MultiSelcectModelWithImage<string> GetLoadFamiliesViewModel(string pathToFamiyLibraryDatabase,
            bool searchForSubSubDirectories = false)
        {
            MultiSelcectModelWithImage<string> model = new MultiSelcectModelWithImage<string>()
            {
                Items = new()
                {
                    DisplayColumnCaption = Localization.GetString("globalCaptionCatalogName"),
                    SelectColumnCaption = Localization.GetString("globalCaptionLoad")
                }
            };

            if (Directory.Exists(pathToFamiyLibraryDatabase))
            {
                // Only the immediate subfolders are read. In two-level mode these become group
                // names and are not rows themselves.
                string[] subDirs = Directory.GetDirectories(pathToFamiyLibraryDatabase);

                if (searchForSubSubDirectories)
                {
                    List<Tuple<string, string>> allWithGroupName = new();

                    foreach (var subDir in subDirs)
                    {
                        string groupName = Path.GetFileName(subDir);

                        string[] subSubDirs = Directory.GetDirectories(subDir);

                        allWithGroupName.AddRange(subSubDirs.Select(x => Tuple.Create(x, groupName)));
                    }

                    allWithGroupName.ForEachExt(folderAndGroup =>
                    {
                        model.Items.ItemsEditable.Add(new MultiSelectItemModel<string>(false,
                            Path.GetFileName(folderAndGroup.Item1), folderAndGroup.Item1, folderAndGroup.Item2));
                    });
                }
                else
                {
                    subDirs.ForEachExt(subDir =>
                    {
                        model.Items.ItemsEditable.Add(new MultiSelectItemModel<string>(false,
                            Path.GetFileName(subDir), subDir));
                    });
                }


                // Preselection matches on display name. In two-level mode it therefore matches a
                // second-level folder with that name.
                model.Items
                    .ItemsEditable
                    .Where(x => x.DisplayName == GetMainFamiliesFolderName())
                    .ForEachExt(x => { x.IsSelected = true; });
            }




            // Persisted custom paths replace the default custom list, and the overwrite flag is
            // restored. With nothing persisted, the defaults from the model stay.
            LoadFramingTypesFromLibraryModel persisted = LoadFramingTypesFromLibraryModel.GetPersisted();

            if (persisted != null)
            {
                if (persisted.CustomPaths != null)
                {
                    model.CustomItems.Items = persisted.CustomPaths;
                }

                model.OverwriteParameters = persisted.OverwriteParameters;
            }

            // With no custom folders, one blank row is added so its Browse button can be used to
            // add a folder.
            if (!model.CustomItems.Items.Any())
            {
                model.CustomItems.Items.Add(new MultiSelectItemWithBrowseCommandModel()
                {
                    Item = "",
                    DisplayName = "",
                    DisplayColumnCaption = Localization.GetString("globalCaptionCompanyCatalogName"),
                    SelectColumnCaption = Localization.GetString("buttonBrowse"),
                });
            }

            model.Image = new LoadFamiliesImageProvider().Provide();

            return model;
        }

        /// <summary>
        /// The library root is the configured metric or imperial component library path with
        /// "Library" appended.
        /// </summary>
        public static string GetPathToFamiyLibraryDatabase()
        {
            return Path.Combine(AppDomainUtils.ConfigAppDomain.GetComponentLibaryPathToMetricOrImperial(), "Library");
        }
    }
}
