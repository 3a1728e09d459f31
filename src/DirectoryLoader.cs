using System;
using System.Collections.Generic;
using System.IO;
using Tekla.Messaging.Core.Configuration;

namespace Tekla.Messaging.Core.Packages
{
    /// <summary>
    /// PackageLoader that can be used to load packages from a folder on the local system
    /// </summary>
    public class DirectoryLoader : PackageLoaderBase
    {
        private string _sourceFolder = String.Empty;


        /// <summary>
        /// Creates a new DirectoryLoader
        /// </summary>
        /// <param name="sourceFolder">Folder that contains the packages</param>
        public DirectoryLoader(string sourceFolder)
        {
            // Whitespace-only paths are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(sourceFolder))
            {
                throw new ArgumentNullException("sourceFolder");
            }

            if (!Directory.Exists(sourceFolder))
            {
                throw new DirectoryNotFoundException(sourceFolder);
            }

            this._sourceFolder = sourceFolder;
        }

        /// <summary>
        /// Copies all packages from source to the destination folder and returns them
        /// </summary>
        /// <returns>IEnumarable of strings containing the locations of the packages</returns>
        public override IEnumerable<String> Load()
        {
            var packagePaths = new List<String>();
            // Only files ending in .tms directly in the source folder are taken; subfolders are
            // not searched, and an empty folder yields an empty list.
            foreach (string packagePath in Directory.EnumerateFiles(_sourceFolder, "*.tms", SearchOption.TopDirectoryOnly))
            {
                // Load(string) already copies the file into DestinationFolder and returns its
                // path; the copy there is then deleted and copied again from the source.
                string destinationPath = Load(packagePath);
                if (File.Exists(destinationPath))
                {
                    File.Delete(destinationPath);
                }
                File.Copy(packagePath, destinationPath);

                packagePaths.Add(destinationPath);
            }

            return packagePaths;
        }

        /// <summary>
        /// Copies the package from source to the destination folder and returns the path to the copied package
        /// </summary>
        /// <param name="packagePath">Location of the package</param>
        /// <returns>String containing the location of the package</returns>
        public override String Load(string packagePath)
        {
            if (string.IsNullOrWhiteSpace(packagePath))
            {
                throw new ArgumentNullException("packagePath");
            }

            if (!File.Exists(packagePath))
            {
                throw new FileNotFoundException();
            }

            // The destination folder is created on first use.
            if (!Directory.Exists(DestinationFolder))
            {
                Directory.CreateDirectory(DestinationFolder);
            }

            // Only the file name is kept, so packages with the same name from different folders
            // end up at the same destination path.
            string packageName = Path.GetFileName(packagePath);
            string destinationPath = Path.Combine(DestinationFolder, packageName);

            File.Copy(packagePath, destinationPath, true);

            return destinationPath;
        }
    }
}
