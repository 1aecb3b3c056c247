using System;
using System.Collections.Generic;

namespace DalleTor.CommonControls.DTO
{
    /// <summary>
    /// The configuration folders a tool knows and the one it reads its configurations from.
    /// </summary>
    public class ConfigPaths
    {
        public List<string> Paths { get; set; } = new List<string>();

        public string ActivePath { get; set; }

        /// <summary>
        /// Makes the folder the active one, adding it when it is not known yet.
        /// </summary>
        public void ActivateOrAddNew(string path)
        {
            if (!Paths.Exists(x => string.Equals(x, path, StringComparison.OrdinalIgnoreCase)))
            {
                Paths.Add(path);
            }

            ActivePath = path;
        }

        /// <summary>
        /// Moves the active configurations to the folder: it takes the active folder's place.
        /// </summary>
        public void SetPath(string path)
        {
            Paths.Remove(ActivePath);
            ActivateOrAddNew(path);
        }
    }
}
