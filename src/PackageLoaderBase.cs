using System;
using System.Collections.Generic;

namespace Tekla.Messaging.Core.Configuration
{
    /// <summary>
    /// Base class of the PackageLoaders, that copy packages into the destination folder
    /// </summary>
    public abstract class PackageLoaderBase
    {
        /// <summary>
        /// Folder the packages are copied to
        /// </summary>
        public string DestinationFolder { get; set; }

        /// <summary>
        /// Copies all packages to the destination folder and returns them
        /// </summary>
        /// <returns>IEnumarable of strings containing the locations of the packages</returns>
        public abstract IEnumerable<String> Load();

        /// <summary>
        /// Copies the package to the destination folder and returns the path to the copied package
        /// </summary>
        /// <param name="packagePath">Location of the package</param>
        /// <returns>String containing the location of the package</returns>
        public abstract String Load(string packagePath);
    }
}
