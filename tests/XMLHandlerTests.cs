/*
 * Tests XMLHandler and the program entry point against a throwaway gallery folder and app-list
 * file in a random temp directory. The constructor builds both, points the shared Settings.Default
 * paths at them, and Dispose deletes the whole tree, so each test starts from the same files.
 * Lines and Apps read back the generated index files and the saved list. The tests compare those
 * against the expected entries after running start, the entry point, or the Form2 button flow.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RobotFoldersToXml;
using RobotFoldersToXml.Properties;
using Xunit;

public class XMLHandlerTests : IDisposable
{
    /// <summary>
    /// A random name under the temp path keeps repeated or parallel runs from sharing files.
    /// </summary>
    readonly string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly string gallery, listFile;

    // A gallery with its own photos and a video, a subfolder, and a slideshow folder; the list
    // file already holds another app. Both paths are set in memory only, never saved.
    public XMLHandlerTests()
    {
        gallery = Path.Combine(temp, "Gallery");
        Directory.CreateDirectory(Path.Combine(gallery, "Cars"));
        Directory.CreateDirectory(Path.Combine(gallery, "P1 - Slides"));
        foreach (var f in new[] { "a.jpg", "b.png", "v.flv", "Cars/c.jpg", "P1 - Slides/x.jpg" })
            File.WriteAllText(Path.Combine(gallery, f), "");
        listFile = Path.Combine(temp, "applist.xml");
        File.WriteAllText(listFile, "<apploader><apps><app><name>Other</name></app></apps></apploader>");
        Settings.Default.GalleryFolder = gallery;
        Settings.Default.saveFile = listFile;
    }

    /// <summary>
    /// The recursive delete removes the gallery, the generated index files and the list file
    /// together.
    /// </summary>
    public void Dispose() => Directory.Delete(temp, true);

    /// <summary>
    /// Paths resolve relative to the gallery root, so "Cars/images.xml" reads the subfolder's
    /// index.
    /// </summary>
    string[] Lines(string file) => File.ReadAllLines(Path.Combine(gallery, file));

    /// <summary>
    /// Reloads the list file on every call so assertions see what the last run wrote, not an
    /// earlier snapshot.
    /// </summary>
    XmlNodeList Apps(string xpath)
    {
        var doc = new XmlDocument();
        doc.Load(listFile);
        return doc.SelectNodes(xpath);
    }

    [Fact]
    public void StartIndexesGalleryAndAddsItsEntry()
    {
        new XMLHandler().start();

        // The lines are sorted before comparing because the test does not fix the order in which
        // files are listed.
        Assert.Equal(new[] { "a.jpg", "b.png" }, Lines("images.xml").OrderBy(l => l));
        Assert.Equal(new[] { "v.flv" }, Lines("videos.xml"));
        Assert.Contains("<slide>P1 - Slides/x.jpg</slide>", File.ReadAllText(Path.Combine(gallery, "presentations.xml")));
        Assert.Equal(new[] { "c.jpg" }, Lines("Cars/images.xml"));

        Assert.Single(Apps("/apploader/apps/app[name='Other']"));
        var entry = Apps("/apploader/apps/app[name='Gallery']");
        Assert.Single(entry);
        Assert.Equal("local/Gallery/", entry[0]["parameter"].InnerText);
        var sub = entry[0]["apps"];
        // Expects exactly one child per ordinary subfolder plus a "This folder" entry, so "P1 -
        // Slides" gets no child entry here.
        Assert.Equal(new[] { "Cars", "This folder" }, sub.SelectNodes("app/name").Cast<XmlNode>().Select(n => n.InnerText).OrderBy(n => n));
        Assert.Equal("local/Gallery/", sub.SelectSingleNode("app[name='This folder']/parameter").InnerText);
        Assert.Equal("local/Gallery/Cars/", sub.SelectSingleNode("app[name='Cars']/parameter").InnerText);
    }

    [Fact]
    public void SecondRunReplacesTheEntry()
    {
        new XMLHandler().start();
        new XMLHandler().start();

        Assert.Single(Apps("/apploader/apps/app[name='Gallery']"));
        // Two apps means the preexisting Other plus a single Gallery, so the second run replaced
        // the entry instead of appending another.
        Assert.Equal(2, Apps("/apploader/apps/app").Count);
    }

    [Fact]
    public void HeadlessStartWithAnArgumentUpdatesTheList()
    {
        // Checks that the constructor's paths exist before the entry point runs with them.
        Assert.True(Directory.Exists(Settings.Default.GalleryFolder) && File.Exists(Settings.Default.saveFile));

        // Passes the single argument "run"; the target is null because the entry point is static.
        typeof(XMLHandler).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "run" } });

        Assert.Single(Apps("/apploader/apps/app[name='Gallery']"));
    }

    [Fact]
    public void ListWithoutAppsThrowsAfterIndexing()
    {
        File.WriteAllText(listFile, "<apploader/>");

        // A list without an apps element makes start throw, yet the videos index is still written
        // and the list file stays byte-for-byte unchanged.
        Assert.ThrowsAny<Exception>(() => new XMLHandler().start());

        Assert.Equal(new[] { "v.flv" }, Lines("videos.xml"));
        Assert.Equal("<apploader/>", File.ReadAllText(listFile));
    }

    [Fact]
    public void CancelledDialogsKeepTheSavedPathsAndIndexNothing()
    {
        var form = new Form2();
        form.Show();
        var timer = new Timer { Interval = 300 };
        // Every 300 ms this closes all open forms other than Form2, dismissing the dialogs the
        // buttons open so each click returns as if cancelled.
        timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close(); };
        timer.Start();

        ((Button)form.Controls["findFolderDialog"]).PerformClick();
        ((Button)form.Controls["SaveXMLDialog"]).PerformClick();
        timer.Stop();
        form.Close();

        // After both cancellations the settings still hold the constructor's paths and no
        // images.xml exists.
        Assert.Equal(gallery, Settings.Default.GalleryFolder);
        Assert.Equal(listFile, Settings.Default.saveFile);
        Assert.False(File.Exists(Path.Combine(gallery, "images.xml")));
    }
}
