using System.IO;

namespace DalleTor.Utilities
{
    /// <summary>
    /// Thin helpers over System.IO for folders and files.
    /// </summary>
    public class InputOutputUtilities
    {
        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// A missing file is not an error.
        /// </summary>
        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Copies every file and subfolder of sourceDirectory into destinationDirectory, creating
        /// the folders that are missing. Existing files are replaced only when overwrite is true.
        /// </summary>
        public static void CopyDirectoryAndSubDirectories(string sourceDirectory, string destinationDirectory, bool overwrite)
        {
            Directory.CreateDirectory(destinationDirectory);

            foreach (string file in Directory.GetFiles(sourceDirectory))
                File.Copy(file, Path.Combine(destinationDirectory, Path.GetFileName(file)), overwrite);

            foreach (string directory in Directory.GetDirectories(sourceDirectory))
                CopyDirectoryAndSubDirectories(directory, Path.Combine(destinationDirectory, Path.GetFileName(directory)), overwrite);
        }
    }
}
