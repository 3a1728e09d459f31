/*
 * Exercises the directory loader inside a temporary folder that each test class instance creates
 * and deletes on dispose. CreateLoader writes each source file with its relative name as content,
 * so reading a copy shows which source it came from.
 */
using System;
using System.IO;
using System.Linq;
using Tekla.Messaging.Core.Packages;
using Xunit;

public class DirectoryLoaderTests : IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory().FullName;

    private string Source => Path.Combine(_root, "source");

    public void Dispose() => Directory.Delete(_root, true);

    // Writes each file into the source folder, holding its own name, and creates a loader for it.
    private DirectoryLoader CreateLoader(params string[] files)
    {
        foreach (string file in files)
        {
            // Creates the file's parent folder, needed for nested names such as sub/d.tms; for
            // top-level names this is the source folder itself.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Source, file)));
            File.WriteAllText(Path.Combine(Source, file), file);
        }
        // The destination folder is not created here, so Load must create it.
        return new DirectoryLoader(Source) { DestinationFolder = Path.Combine(_root, "destination") };
    }

    [Fact]
    public void LoadCopiesTheTopLevelPackagesIntoANewDestinationFolder()
    {
        var loader = CreateLoader("a.tms", "b.tms", "c.txt", Path.Combine("sub", "d.tms"));

        // Sorted so the assertion does not depend on the order in which Load yields paths.
        var paths = loader.Load().OrderBy(path => path).ToArray();

        // Only a.tms and b.tms are expected: c.txt has another extension and d.tms sits in a
        // subfolder.
        Assert.Equal(new[] { "a.tms", "b.tms" }.Select(name => Path.Combine(loader.DestinationFolder, name)), paths);
        Assert.All(paths, path => Assert.Equal(Path.GetFileName(path), File.ReadAllText(path)));
    }

    [Fact]
    public void LoadAgainReplacesTheCopiesWithTheChangedPackages()
    {
        var loader = CreateLoader("a.tms");
        loader.Load();
        File.WriteAllText(Path.Combine(Source, "a.tms"), "changed");

        // Single also asserts that reloading still yields exactly one path.
        Assert.Equal("changed", File.ReadAllText(loader.Load().Single()));
    }

    [Fact]
    public void LoadOneCopiesThatPackageAloneAndRefusesABadPath()
    {
        var loader = CreateLoader("a.tms", "b.tms");

        string path = loader.Load(Path.Combine(Source, "a.tms"));

        Assert.Equal(new[] { path }, Directory.GetFiles(loader.DestinationFolder));
        Assert.Equal("a.tms", File.ReadAllText(path));
        Assert.Throws<FileNotFoundException>(() => loader.Load(Path.Combine(Source, "missing.tms")));
        Assert.Throws<ArgumentNullException>(() => loader.Load(" "));
    }

    [Fact]
    public void ASourceFolderThatIsWhitespaceOrMissingIsRefused()
    {
        Assert.Throws<ArgumentNullException>(() => new DirectoryLoader(" "));
        Assert.Throws<DirectoryNotFoundException>(() => new DirectoryLoader(Path.Combine(_root, "missing")));
    }
}
