/*
 * Builds and prepares file and folder paths under the roaming application data folder, the local
 * one or a caller-given folder, and reads, writes, copies, renames and deletes XML and other files
 * there. Most paths join a product folder and an optional subproduct folder. Each starts from a
 * resource default and is then overridden by AppDomain values read through
 * ConfigAppDomain.GetValue, so ConfigAppDomain.InitAppDomain must run first for those overrides to
 * apply. The file-name builders create any missing folder level, then apply a FileExistsAction to
 * an existing file, either deleting it or choosing a free indexed name, and return the path that
 * the serialize, deserialize, copy and rename helpers use. A separate group edits Revit's library
 * path table under prefixed display names.
 */
using DalleTor.ProgressBar;
using DalleTor.Utilities.Misc;
using DalleTor.Utilities.Properties;
using DalleTor.Utilities.SerializationUtils;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DalleTor.Utilities.AppDomainUtils
{
    /// <summary>
    /// Every member is static and recomputes its paths from the environment and the AppDomain on
    /// each call, so a changed AppDomain value takes effect on the next call.
    /// </summary>
    public class ApplicationData
    {
        #region Get file name methods

        /// <summary>
        /// Get filename from the application data folder which depends on product and subproduct.
        /// For example xml configuration files.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            // Maps the flag onto FileExistsAction: true deletes an existing file so the caller
            // gets an unoccupied path, and false leaves the file in place. The indexed-name modes
            // are reachable only through the enum overload.
            return GetFileName(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }

        /// <summary>
        /// Get filename from the product folder in the application data folder.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            // Same flag mapping as GetFileName, but the file sits directly in the product folder,
            // without the subproduct level.
            return GetFileNameInToolsFolder(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }
        
        /// <summary>
        /// Returns appdata\product\subproduct without creating anything. Unlike GetFileName, it
        /// does not consult the StaticFolder key for the CLT, OAK or DOCUMENTATION subproducts.
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            string appdata     = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product     = Resources.ApplicationData_ProductC56;
            string subProduct  = Resources.ApplicationData_SubProductC56;
            // Resource values are only defaults; a value stored in the AppDomain under the same
            // name replaces them.
            product            = ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);

            subProduct         = ConfigAppDomain.GetValue("ApplicationData_SubProductC56", subProduct);
            // Read after the plain subproduct key, so any value stored under this key replaces it.
            subProduct         = ConfigAppDomain.GetValue("ApplicationData_SubProductC56_HACK", subProduct);
            
            var productFolder  = Path.Combine(product, subProduct);
            return Path.Combine(appdata, productFolder);

        }

        /// <summary>
        /// Appends folderName to the product/subproduct folder from
        /// GetApplicationDataAndToolFolder() and, by default, creates it when missing; pass false
        /// to get the path only.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            string folder = GetApplicationDataAndToolFolder();
            folder        = Path.Combine(folder, folderName);

            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(folder))
                InputOutputUtilities.CreateDirectory(folder);

            return folder;
        }

        /// <summary>
        /// Uses only the product level, giving appdata\product\toolName. Unlike the parameterless
        /// overload, it reads no subproduct key, and folder creation is off by default.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            string appdata    = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string product    = Resources.ApplicationData_ProductC56;
                   product    = ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);

            string toolFolder = Path.Combine(product, toolName);

            string result     = Path.Combine(appdata, toolFolder);

            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(result))
                InputOutputUtilities.CreateDirectory(result);

            return result;
        }

        /// <summary>
        /// Plain join of appdata with the two names, with no AppDomain or resource lookup and no
        /// folder creation. Example: names A and B give appdata\A\B.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), t4rName, toolWithVersionName);
        }

        /// <summary>
        /// Returns appdata\product, taking product from the AppDomain override when set and from
        /// the resource value otherwise; nothing is created.
        /// </summary>
        public static string GetApplicationData()
        {
            string appdata    = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product    = Resources.ApplicationData_ProductC56;
                   product    = ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);
            
            return Path.Combine(appdata, product);
        }

        /// <summary>
        /// Central path builder behind the serialize, deserialize, delete, rename and copy helpers.
        /// It prepares the name, resolves product and subproduct, creates any missing folders and
        /// then applies fileExistsAction. FileName may carry subfolders: with product P, subproduct
        /// S and FileName sub\file.xml, the folder becomes appdata\P\S\sub and the returned file is
        /// file.xml inside it.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {
            // Normalized first, so every later step, including the indexed names, works on the
            // prepared name.
            FileName               = StringUtils.PrepareFileName(FileName);
            string appdata         = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            
            string product         = Resources.ApplicationData_ProductC56;
            string subProduct      = Resources.ApplicationData_SubProductC56;

            // Each AppDomain key overrides the value before it; GetValue returns the given default
            // when the key is unset.
            product     = ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);

            subProduct = ConfigAppDomain.GetValue("ApplicationData_SubProductC56", subProduct);

            // For the CLT, OAK or DOCUMENTATION subproducts, the StaticFolder key replaces the
            // value read above. Its fallback is the resource subproduct, not the AppDomain one.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
                subProduct = ConfigAppDomain.GetValue("ApplicationData_SubProductC56StaticFolder", Resources.ApplicationData_SubProductC56);

            // Read last, so a value under this key overrides every earlier choice, including the
            // StaticFolder one.
            subProduct = ConfigAppDomain.GetValue("ApplicationData_SubProductC56_HACK", subProduct);

            string productFolder   = Path.Combine(product, subProduct);

            
            // Joining and then splitting again moves any folders inside FileName into
            // productFolder and leaves only the bare name in inputFileName.
            string path            = Path.Combine(productFolder, FileName);

            string inputFileName   = Path.GetFileName(path);

                   productFolder   = Path.GetDirectoryName(path);
            // Absolute target folder; every check and every folder created below sits under
            // appdata.
            string isolatedFolder  = Path.Combine(appdata, productFolder);
            

             //Because we don't know if xml file contains folders
            if (!Directory.Exists(isolatedFolder))
            {
                // Walks the relative folder one backslash-separated segment at a time from
                // appdata, creating each missing level. With P\S\sub it checks appdata\P, then
                // appdata\P\S, then appdata\P\S\sub.
                string[] paths = productFolder.Split(new char[] { '\\' });
                string isolatedFolderDynamic = appdata;
                foreach (string segment in paths)
                {
                    isolatedFolderDynamic = Path.Combine(isolatedFolderDynamic, segment);
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }

            // Built from the bare name, so None and Delete return this same path; only the indexed
            // modes change it.
            string filePath = isolatedFolder + "\\" + inputFileName;
            if (File.Exists(filePath))
                switch (fileExistsAction)
                {
                    case FileExistsAction.None:
                        break;

                    // Removes the file so the caller writes to an unoccupied path of the same
                    // name.
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(filePath);
                        break;

                    // Tries to delete first. Only when the delete throws does it fall back to the
                    // first free indexed name, so a successful delete keeps the original path.
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                // The index goes between the stem and the extension of FileName:
                                // file.xml gives file1.xml, then file2.xml while that exists, and
                                // so on.
                                string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                filePath = Path.Combine(isolatedFolder, filenameTemp);
                                i++;

                            } while (File.Exists(filePath));
                        }
                        break;

                    // Keeps the existing file and returns the first indexed name not yet on disk,
                    // starting at 1.
                    case FileExistsAction.AddIndex:
                        int j = 1;
                        do
                        {
                            string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + j.ToString() + Path.GetExtension(FileName);
                            filePath = Path.Combine(isolatedFolder, filenameTemp);
                            j++;

                        } while (File.Exists(filePath));
                        break;
                }
            return filePath;
        }

        /// <summary>
        /// Uses the local application data folder with a caller-given relative Folder, creating
        /// missing segments the same way GetFileName does. Only FileExistsAction.Delete has an
        /// effect here; every other value returns the plain path even when the file exists.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {   
            string local         = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string isolatedFolder = Path.Combine(local, Folder);
            //Because we don't know if xml file contains folders
            if (!Directory.Exists(isolatedFolder))
            {
                string[] paths = Folder.Split(new char[] { '\\' });
                string isolatedFolderDynamic = local;
                for (int i = 0; i <= paths.Length - 1; i++)
                {
                    // Folder is split only on backslashes, so each backslash-separated part
                    // becomes one created level.
                    isolatedFolderDynamic = isolatedFolderDynamic + "\\" + paths[i];
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }

            string filePath = Path.Combine(isolatedFolder, FileName);
            if (File.Exists(filePath) && fileExistsAction == FileExistsAction.Delete)
            {
                InputOutputUtilities.DeleteFile(filePath);
            }
            return filePath;
        }

        /// <summary>
        /// Targets a caller-given Folder instead of appdata, then applies fileExistsAction with the
        /// same rules as GetFileName.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            string isolatedFolder = Folder;

            //Because we don't know if xml file contains folders
            if (!Directory.Exists(isolatedFolder))
            {
                // When Folder is missing, it creates Folder and then each directory segment of
                // FileName except the last. Folder C:\X with FileName a\b\c.xml creates C:\X,
                // C:\X\a and C:\X\a\b. When Folder already exists, no subfolders are created.
                string[] paths = FileName.Split(new char[] { '\\' });
                string isolatedFolderDynamic = Folder;
                Directory.CreateDirectory(isolatedFolderDynamic);
                // Stops one short of the end so the last segment, the file name itself, is not
                // made a directory.
                for (int i = 0; i < paths.Length - 1; i++)
                {
                    isolatedFolderDynamic = isolatedFolderDynamic + "\\" + paths[i];
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }

            // Joined with a literal backslash, so subfolders in FileName stay part of the returned
            // path.
            string filePath = isolatedFolder + "\\" + FileName;
            if (File.Exists(filePath))
                switch (fileExistsAction)
                {
                    case FileExistsAction.None:
                        break;
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(filePath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                            int counter = 1;
                            do
                            {
                                string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + counter.ToString() + Path.GetExtension(FileName);
                                filePath = Path.Combine(isolatedFolder, filenameTemp);
                                counter++;

                            } while (File.Exists(filePath));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        int index = 1;
                        do
                        {
                            string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                            filePath = Path.Combine(isolatedFolder, filenameTemp);
                            index++;

                        } while (File.Exists(filePath));
                        break;
                }
            return filePath;
        }
        
        /// <summary>
        /// Get part of the path of products folder which depends on product
        /// </summary>
        public static string GetToolNameFolderName()
        {
            string product = Resources.ApplicationData_ProductC56;
            // Same product resolution as the path builders: the AppDomain value when set, else the
            // resource default.
            return ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);
        }

        /// <summary>
        /// Returns Folder\FolderName, creating each missing backslash-separated segment of
        /// FolderName under Folder in turn.
        /// </summary>
        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            string isolatedFolder = Path.Combine(Folder, FolderName);

            if (!Directory.Exists(isolatedFolder))
            {

                string[] paths = FolderName.Split(new char[] { '\\' });
                string isolatedFolderDynamic = Folder;
                for (int i = 0; i <= paths.Length - 1; i++)
                {
                    isolatedFolderDynamic = isolatedFolderDynamic + "\\" + paths[i];
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }
            return isolatedFolder;
        }

        /// <summary>
        /// Works at the product level only, under appdata with no subproduct, then applies
        /// fileExistsAction to FileName there with the same rules as GetFileName.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            string appdata      = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product      = Resources.ApplicationData_ProductC56;
            product = ConfigAppDomain.GetValue("ApplicationData_ProductC56", product);

            string isolatedFolder = Path.Combine(appdata, product);
            //Because we don't know if xml file contains folders
            if (!Directory.Exists(isolatedFolder))
            {
                // Product may itself contain backslashes, so each level under appdata is created
                // in turn.
                string[] paths = product.Split(new char[] { '\\' });
                string isolatedFolderDynamic = appdata;
                for (int i = 0; i <= paths.Length - 1; i++)
                {
                    isolatedFolderDynamic = isolatedFolderDynamic + "\\" + paths[i];
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }

            string filePath = isolatedFolder + "\\" + FileName;
            if (File.Exists(filePath))
                switch (fileExistsAction)
                {
                    case FileExistsAction.None:
                        break;
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(filePath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                            int counter = 1;
                            do
                            {
                                string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + counter.ToString() + Path.GetExtension(FileName);
                                filePath = Path.Combine(isolatedFolder, filenameTemp);
                                counter++;

                            } while (File.Exists(filePath));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        int j = 1;
                        do
                        {
                            string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + j.ToString() + Path.GetExtension(FileName);
                            filePath = Path.Combine(isolatedFolder, filenameTemp);
                            j++;

                        } while (File.Exists(filePath));
                        break;
                }
            return filePath;
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Serializes the specified object oSerializationObject into the file FileName
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            // Passing true removes an existing file before the serializer writes; the call also
            // creates any missing product/subproduct folders.
            string FilePath = GetFileName(sFileName, true);
            Serializer.SerializeXml(oSerializationObject, FilePath);
        }

        /// <summary>
        /// Ignores the AppDomain product settings and uses the product and subproduct folders the
        /// caller names. Missing levels under appdata are created one segment at a time, and
        /// GetFullPath with Delete removes an existing file first.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            string filefull = Path.Combine(productFolder, subProductFolder);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string isolatedFolder = Path.Combine(appdata, filefull);

            //Because we don't know if xml file contains folders
            if (!Directory.Exists(isolatedFolder))
            {
                string[] paths = filefull.Split(new char[] { '\\' });
                string isolatedFolderDynamic = appdata;
                for (int i = 0; i <= paths.Length - 1; i++)
                {
                    isolatedFolderDynamic = isolatedFolderDynamic + "\\" + paths[i];
                    if (!Directory.Exists(isolatedFolderDynamic))
                    {
                        Directory.CreateDirectory(isolatedFolderDynamic);
                    }
                }
            }

            string fullPath = GetFullPath(isolatedFolder, sFileName, FileExistsAction.Delete);
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }
        #endregion

        #region Deserialization
        /// <summary>
        /// Deletes the file named FileName
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            // Deletion happens through GetFileName's delete flag, and resolving the path also
            // creates any missing folders.
            InputOutputUtilities.DeleteFile(GetFileName(sFileName, true));
        }

        /// <summary>
        /// Deserializes the file sFileName into an object of type oSerializationClass
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            // Passing false leaves the file in place. A missing file yields null instead of an
            // exception, so callers must handle null.
            string FilePath = GetFileName(sFileName, false);
            if (!File.Exists(FilePath))
                return null;
            else
                return Serializer.DeserializeXml(oSerializationClass, FilePath);
        }

        /// <summary>
        /// Reads from appdata\productFolder\subProductFolder without creating folders, and returns
        /// null when the file is absent.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            string filefull = Path.Combine(productFolder, subProductFolder);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string isolatedFolder = Path.Combine(appdata, filefull);

            string fullPath = GetFullPath(isolatedFolder, sFileName, FileExistsAction.None);

            if (!File.Exists(fullPath))
                return null;
            else
                return Serializer.DeserializeXml(oSerializationClass, fullPath);
        }

        /// <summary>
        /// Returns the path for sFileName in the caller-named product/subproduct folder without
        /// creating or changing anything.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            string filefull = Path.Combine(productFolder, subProductFolder);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string isolatedFolder = Path.Combine(appdata, filefull);

            return GetFullPath(isolatedFolder, sFileName, FileExistsAction.None);
        }

        /// <summary>
        /// Applies fileExistsAction to folder\FileName like GetFileName, but creates no folders and
        /// does not prepare the name. Example with AddIndex when data.xml exists: data1.xml is
        /// returned if free, else data2.xml, and so on.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            string filePath = folder + "\\" + FileName;
            if (File.Exists(filePath))
                switch (fileExistsAction)
                {
                    case FileExistsAction.None:
                        break;
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(filePath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception)
                        {
                            int counter = 1;
                            do
                            {
                                string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + counter.ToString() + Path.GetExtension(FileName);
                                filePath = Path.Combine(folder, filenameTemp);
                                counter++;

                            } while (File.Exists(filePath));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        int index = 1;
                        do
                        {
                            string filenameTemp = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                            filePath = Path.Combine(folder, filenameTemp);
                            index++;

                        } while (File.Exists(filePath));
                        break;
                }
            return filePath;
        }

        /// <summary>
        /// Tests writability by creating, writing and deleting test_Permissions.txt in
        /// appdata\product\subproduct, or in appdata itself when that folder does not exist. Any
        /// failure, not only an access denial, returns false. Product and subproduct come from the
        /// resources alone; the AppDomain overrides used elsewhere are not read here.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Resources.ApplicationData_ProductC56;
            string subProduct = Resources.ApplicationData_SubProductC56;
            string productFolder = Path.Combine(product, subProduct);
            string isolatedFolder = Path.Combine(appdata, productFolder);

            string fullPath = isolatedFolder + "\\" + "test_Permissions.txt";
            if (Directory.Exists(isolatedFolder))
            {
                try
                {
                    using (FileStream fs = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine("some text");
                        }
                    }
                    // Deleting at once leaves no test file behind after a successful write.
                    File.Delete(fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                // The test moves to appdata itself, so a success here shows only that the parent
                // folder is writable.
                fullPath = appdata + "\\" + "test_Permissions.txt";
                try
                {
                    using (FileStream fs = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine("sometext");
                        }
                    }
                    File.Delete(fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same write test in a caller-given folder. When the folder does not exist,
        /// nothing is tested and the result is true.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            string fullPath = folder + "\\" + "test_Permissions.txt";
            if (Directory.Exists(folder))
            {
                try
                {
                    using (FileStream fs = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter sw = new StreamWriter(fs))
                        {
                            sw.WriteLine("some text");
                        }
                    }
                    File.Delete(fullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        #region Additional deserialize methods for situation with catch
        /// <summary>
        /// Deserializes the file sFileName into an object of type oSerializationClass with Try/Catch
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            // Catches every exception from path resolution and deserialization and returns null,
            // so a missing file and an unreadable one look the same to the caller.
            try
            {
                string FilePath = GetFileName(sFileName, false);
                if (!File.Exists(FilePath))
                    return null;
                else
                    return Serializer.DeserializeXml(oSerializationClass, FilePath);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deserializes the file sFileName which is in fullpath into type oSerializationClass
        /// </summary>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
        {
            // Takes a full path, so there is no product folder lookup and no folder creation; the
            // literal false and useCanDeserializeToCheck go straight to Serializer.DeserializeXml.
            if (!File.Exists(fullPath))
                return null;
            else
                return Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
        }
        #endregion

        /// <summary>
        /// Get path of the file in the special folder for each product.
        /// For example xml configuration files are in application data folder
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            // Resolves without deleting, but the call still creates any missing folders on the
            // way.
            return GetFileName(sFileName, false);
        }


        /// <summary>
        /// Copy then delete. The copy overwrites an existing target, so the target is replaced
        /// only once the copy succeeds. Every failure is swallowed: if the copy fails both files
        /// stay as they were, and if the delete fails both files remain.
        /// </summary>
        public static void RenameFile(string pathOld, string pathNew)
        {
            try
            {
                // Both names are resolved under product/subproduct, so either may include
                // subfolders, and any missing ones are created before the copy.
                string fileOldPath = GetFileName(pathOld, false);
                string fileNewPath = GetFileName(pathNew, false);

                System.IO.File.Copy(fileOldPath, fileNewPath, true);
                System.IO.File.Delete(fileOldPath);
            }
            catch (Exception)
            {
            }
        }

        #endregion Deserialization
        #region fullpath methods
        /// <summary>
        /// Writes to the given full path; this method creates no folders and does no existing-file
        /// handling.
        /// </summary>
        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        /// <summary>
        /// Returns appdata\productFolder\subProductFolder without touching the disk.
        /// </summary>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            string filefull = Path.Combine(productFolder, subProductFolder);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appdata, filefull);
        }


        /// <summary>
        /// Any exception from the delete is swallowed, so the caller cannot tell whether the file
        /// is gone.
        /// </summary>
        public static void DeleteFileByFullPath(string fullPath)
        {
            try
            {
                File.Delete(fullPath);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Takes sourceFileName in products folder. The destination file can contain folder in folder.
        /// When the folder does existing, file is copying into.
        /// When the folder does not exists, it will be created.
        /// </summary>
        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            // Resolving with delete set removes an existing destination before the try block,
            // which lets File.Copy run without overwrite. If the copy then fails, the old
            // destination is already gone and an empty string is returned.
            string fullFileNameInIsolatedStorage = GetFileName(destinationFileName, true);
            try
            {
                File.Copy(sourceFullFileName, fullFileNameInIsolatedStorage);
                return fullFileNameInIsolatedStorage;
            }
            catch
            {
            }
            return string.Empty;
        }


        /// <summary>
        /// Registers libraryPath in Revit's library path table under the key T4B plus displayName.
        /// It first calls RemoveFromLibraryPath, which clears the plain, T4B and T4R keys for
        /// displayName, then reads the table again, adds or replaces the entry and writes the whole
        /// table back.
        /// </summary>
        public static void SetLibraryPaths(Autodesk.Revit.UI.UIControlledApplication application, string displayName, string libraryPath)
        {
            RemoveFromLibraryPath(application, displayName);

            IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();
            // From here on, displayName carries the prefix, matching the key that
            // RemoveLibraryPath looks up.
            displayName = "T4B " + displayName;

            foreach (KeyValuePair<string, string> pair in libraryPaths)
            {
                // When the key is already present, the table is rewritten only if the stored path
                // differs. The method returns straight after, so enumeration does not continue
                // over the changed collection.
                if (pair.Key.Equals(displayName))
                {
                    if (!pair.Value.Equals(libraryPath))
                    {
                        libraryPaths.Remove(pair);
                        libraryPaths.Add(displayName, libraryPath);
                        application.ControlledApplication.SetLibraryPaths(libraryPaths);
                    }
                    return;
                }
            }

            // No entry under the prefixed key was found, so it is added and the table is saved.
            libraryPaths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libraryPaths);
        }
        /// <summary>
        /// Removes the entry SetLibraryPaths stores ("T4B " plus displayName) when it still holds
        /// libraryPath; a path the user changed stays.
        /// </summary>
        public static void RemoveLibraryPath(UIControlledApplication application, string displayName, string libraryPath)
        {
            IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();

            // A missing key, or a path other than libraryPath, leaves the table unchanged and
            // nothing is written back.
            if (libraryPaths.TryGetValue("T4B " + displayName, out string path) && path.Equals(libraryPath))
            {
                libraryPaths.Remove("T4B " + displayName);
                application.ControlledApplication.SetLibraryPaths(libraryPaths);
            }
        }

        /// <summary>
        /// Clears displayName under three keys, the bare name and the T4B and T4R prefixed forms,
        /// and saves the table only when at least one was removed. Every exception from reading,
        /// editing or saving is swallowed.
        /// </summary>
        public static void RemoveFromLibraryPath(UIControlledApplication application, string displayName)
        {
            try
            {
                IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();

                string displayNameWithT4RBIM = "T4B " + displayName;
                bool doChanges = false;
                if (libraryPaths.ContainsKey(displayName))
                {
                    libraryPaths.Remove(displayName);
                    doChanges = true;
                }

                if (libraryPaths.ContainsKey(displayNameWithT4RBIM))
                {
                    libraryPaths.Remove(displayNameWithT4RBIM);
                    doChanges = true;
                }

                displayNameWithT4RBIM = "T4R " + displayName;
                if (libraryPaths.ContainsKey(displayNameWithT4RBIM))
                {
                    libraryPaths.Remove(displayNameWithT4RBIM);
                    doChanges = true;
                }

                if (doChanges)
                {
                    application.ControlledApplication.SetLibraryPaths(libraryPaths);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// None returns the existing path untouched. Delete removes the existing file so the same
        /// path is free. DeleteOrAddIndex tries the delete and, if it throws, picks the next free
        /// indexed name. AddIndex keeps the file and picks name1.ext, name2.ext and so on.
        /// GetFileNameInUserLocal honors only Delete.
        /// </summary>
        public enum FileExistsAction
        {
            None,
            Delete,
            DeleteOrAddIndex,
            AddIndex,
        }
    }
}
