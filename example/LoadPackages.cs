/*
 * Copies the packages, or only the third argument's package, into the destination folder and
 * prints each returned path.
 */
#:project ../src
using Tekla.Messaging.Core.Packages;

// dotnet run example/LoadPackages.cs -- SOURCE DESTINATION [PACKAGE]
var loader = new DirectoryLoader(args[0]) { DestinationFolder = args[1] };
var packagePaths = args.Length > 2 ? new[] { loader.Load(args[2]) } : loader.Load();
foreach (string packagePath in packagePaths)
{
    Console.WriteLine(packagePath);
}
