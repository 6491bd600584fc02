/*
 * Builds short FLV clips with ffmpeg once per test class and checks the main form's video workflow
 * on them. The workflow covers choosing source and key folders, computing key and source
 * signatures on thread objects run through start(null), saving and reloading key and library
 * files, turning key frames into images, and stepping through a clip's frames. The VideoClips
 * fixture owns the temp folder and deletes it in Dispose. Form() gives each test a MainForm with
 * its own numbered data folder, so outputs from different tests don't collide.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.FlvInputB80;
using Peldador.TransApplet80.ImageSignature80;
using VideoFinderLite2010;
using Xunit;

// Clips made once with ffmpeg's lavfi sources: key/k.flv and src/a.flv (the same 3 s), src/c.flv (3 s,
// none of the key), src/sub/b.FLV (2 s), sound/s.flv (4 s of H.264 and AAC sound: its video starts at
// 0.08 s, the file lasts 4.08 s).
public class VideoClips : IDisposable
{
    /// <summary>
    /// The trailing separator lets paths be built by plain concatenation, as in Dir + "src/a.flv".
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "video_tests" + Guid.NewGuid()) + Path.DirectorySeparatorChar;
    /// <summary>
    /// Raised on every Form() call, so data folders are numbered from data1.
    /// </summary>
    int forms = 0;

    public VideoClips()
    {
        // k.flv and a.flv come from the same source and length, so the key should match a.flv;
        // c.flv and b.FLV use other sources.
        make("key/k.flv", "mandelbrot", 3);
        make("src/a.flv", "mandelbrot", 3);
        make("src/c.flv", "cellauto", 3);
        make("src/sub/b.FLV", "smptebars", 2);
        // The extra arguments add a second lavfi input and the H.264 and AAC codecs, at 25 frames
        // a second instead of 10.
        make("sound/s.flv", "testsrc", 4, 25, " -f lavfi -i sine -c:v libx264 -c:a aac");
        // The folder scan has to skip this non-clip file; the empty 40x30 PNG serves as a key
        // image and as a source path that is not a folder.
        File.WriteAllText(Dir + "src/note.txt", "no clip");
        using (Bitmap b = new Bitmap(40, 30)) b.Save(Dir + "key.png");
    }

    void make(string name, string source, int seconds, int rate = 10, string more = "")
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Dir + name));
        // Every clip is 160x120, and -y overwrites existing files.
        var p = new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i " + source + "=size=160x120:rate=" + rate + more + " -t " + seconds + " -y " + Dir + name);
        p.UseShellExecute = false;
        // Waits so each clip exists before the tests run; the exit code is not checked.
        Process.Start(p).WaitForExit();
    }

    // A MainForm with a data folder of its own.
    public MainForm Form()
    {
        var f = new MainForm();
        f.dataDir = Dir + "data" + ++forms + Path.DirectorySeparatorChar;
        f.keyToImageDir = f.dataDir + "keyImages" + Path.DirectorySeparatorChar;
        // init runs only after dataDir and keyToImageDir are set.
        f.init(null);
        return f;
    }

    public void Dispose() { Directory.Delete(Dir, true); }
}

public class VideoTests : IClassFixture<VideoClips>
{
    readonly VideoClips c;
    readonly MainForm f;

    public VideoTests(VideoClips clips) { c = clips; f = clips.Form(); }

    [Fact]
    public void SourceFolder()
    {
        Assert.True(f.gui.Button_Source(c.Dir + "src"));
        Assert.Equal(c.Dir + "src", f.textBox2.Text);
        // Subfolders are scanned and .FLV counts regardless of case, while note.txt is left out.
        Assert.Equal(new[] { c.Dir + "src/a.flv", c.Dir + "src/c.flv", c.Dir + "src/sub/b.FLV" }, f.gui.imageAbsoultePath);
        Assert.Equal(c.Dir + "src/a.flv", f.guiSource.getCurrentImagePath());
        Assert.Equal(160, f.pictureBox2.Image.Width);

        // A file path instead of a folder fails.
        Assert.False(f.gui.Button_Source(c.Dir + "key.png"));
        Assert.Contains("Data Source fails!", f.richTextBox1.Text);
    }

    [Fact]
    public void KeyFolder()
    {
        Assert.True(f.gui.Button_Keys(c.Dir + "key"));
        Assert.Equal(c.Dir + "key/k.flv", f.sKey);
        Assert.NotNull(f.pictureBox1.Image);
    }

    [Fact]
    public void KeyImageAndItsSignature()
    {
        Assert.True(f.gui.Button_Key(c.Dir + "key.png"));
        // The log shows the key image size as [40 , 30].
        Assert.Contains("[40 , 30]", f.richTextBox1.Text);
        Assert.True(f.mainMenuToAPI.signature_Key_Signature(f.textBox1.Text));
        Assert.Contains("The Signature:", f.richTextBox1.Text);

        // A text file is refused as key image, and a missing path is refused for the signature.
        Assert.False(f.gui.Button_Key(c.Dir + "src/note.txt"));
        Assert.Contains("Invalid key image !", f.richTextBox1.Text);
        Assert.False(f.mainMenuToAPI.signature_Key_Signature(c.Dir + "none.png"));
        Assert.Contains("Please enter a valid Key!", f.richTextBox1.Text);
    }

    [Fact]
    public void KeySignaturesThenLoadKey()
    {
        f.gui.Button_Keys(c.Dir + "key");
        new ThreadKey(f).start(null);
        string[] lines = File.ReadAllLines(f.dataDir + f.keyFileName);
        // Three lines for the 3 s key; the last starts with ID k_000002, name and folder.
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("k_000002\tk.flv\t" + c.Dir + "key/\t", lines[2]);

        // Reloading the saved key file restores the key path.
        Assert.True(f.mainMenuToAPI.library_loadKey(f.dataDir + f.keyFileName));
        Assert.Equal(new[] { c.Dir + "key/k.flv" }, f.gui.keyAbsoultePath);
        Assert.False(f.mainMenuToAPI.library_loadKey(f.dataDir + "none.txt"));
        Assert.Contains("Key Load Fail", f.richTextBox1.Text);
    }

    [Fact]
    public void KeyToImages()
    {
        f.gui.Button_Keys(c.Dir + "key");
        new ThreadKey(f).startImages(null);
        string[] files = Array.ConvertAll(Directory.GetFiles(f.keyToImageDir), Path.GetFileName);
        Array.Sort(files);
        Assert.Equal(new[] { "k_000000.jpg", "k_000001.jpg", "k_000002.jpg" }, files);
        // Frames are saved at 320x240, twice the clip size.
        using (Bitmap b = new Bitmap(f.keyToImageDir + "k_000002.jpg")) Assert.Equal(new Size(320, 240), b.Size);
    }

    [Fact]
    public void SourceSignaturesThenLibraryLoads()
    {
        new Thread_Signature(f).start(null);
        // Without a source folder the signature thread stops with a message.
        Assert.Contains("Source Directory Selection Fails!", f.richTextBox1.Text);

        f.gui.Button_Source(c.Dir + "src");
        new Thread_Signature(f).start(null);
        // Source signatures go to lib1, one file per clip named after it; the 2 s b.FLV gives two
        // lines.
        string lib = f.dataDir + "lib1" + Path.DirectorySeparatorChar;
        Assert.Equal(2, File.ReadAllLines(lib + "b.FLV.txt").Length);

        Assert.True(f.mainMenuToAPI.library_loadLib(lib + "b.FLV.txt"));
        Assert.Equal(c.Dir + "src/sub/b.FLV", f.guiSource.getCurrentImagePath());
        Assert.True(f.addLibraries(new[] { lib + "a.flv.txt" }));
        // The 2 signatures from b.FLV plus 3 from a.flv give 5, and the source path list grows to
        // two clips.
        Assert.Equal(5, f.script.imageLibrary.getNumberOfSigutures());
        Assert.Equal(2, f.gui.imageAbsoultePath.Length);
        f.mainMenuToAPI.library_loadLib(lib + "a.flv.txt");
        Assert.True(f.mainMenuToAPI.Library_button1_Click() && f.mainMenuToAPI.Library_button2_Click());
        // After reloading a.flv's library and pressing both buttons, eight signatures are
        // expected.
        Assert.Equal(8, f.script.imageLibrary.getNumberOfSigutures());
    }

    [Fact]
    public void FlvInputStepsThroughEachSecond()
    {
        var v = new FlvInputB80(c.Dir + "sound/s.flv", f.richTextBox1);
        int n = 0;
        // The sound clip's video starts at 0.08 s and the file lasts 4.08 s, yet exactly four
        // steps are expected.
        for (v.reset(); !v.endOfList(); n++)
        {
            v.advance();
            Assert.NotNull(v.currentItem());
        }
        Assert.Equal(4, n);
        v.free();
        // A null path gives a false status.
        Assert.False(new FlvInputB80(null, f.richTextBox1).getStatus());
    }

    [Fact]
    public void ReloadFromLibrarySkipsMissingAndRepeatedClips()
    {
        // A present clip, a missing one, a repeat and one in a subfolder; only the existing first
        // occurrences may remain.
        foreach (string name in new[] { "a.flv", "gone.flv", "a.flv", "sub/b.FLV" })
        {
            var s = new ImageSignature80();
            s.setImagePath(c.Dir + "src/");
            s.setImageName(name);
            f.script.imageLibrary.getList().InsertAfter(s);
        }
        Assert.True(f.gui.getSourcedata_FromSignatureLibrary());
        Assert.Equal(new[] { c.Dir + "src/a.flv", c.Dir + "src/sub/b.FLV" }, f.gui.imageAbsoultePath);
    }
}
